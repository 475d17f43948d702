/*
 * Renders a one-page "guess&check_ahead" document whose only content automatically advances to the
 * next-page placeholder.
 */
using Libs;
using UnityEngine;

public class GuessAndCheckAheadGenerator : DataGenerator{
	public GuessAndCheckAheadGenerator( TagWriterOptions options ){
		this.options = options;
	}

	TagWriterOptions options;

	public override string toGenInternal(){
		TagPage p = new TagPage( "guess&check_ahead" );
		p.add( new TagAutoNextPage("$PAGEID_NEXT_SYMBOL$" ) );
		return new TagWriter( p ).toGen();
	}
}
