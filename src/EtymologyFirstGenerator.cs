/*
 * Renders the opening page of an etymology sequence: the entry near the top and each supplied part
 * below it, spaced 300 apart from x 350 (350, 650, ...). The first pronunciation plays and stops
 * when the page changes; the page advances after a fixed 2001 that ignores the short rate, or
 * passes at once when the entry's test-pass variable equals "pass".
 */
using System.Collections.Generic;
using UnityEngine;

public class EtymologyFirstGenerator : DataGenerator{
	public EtymologyFirstGenerator( TagWriterOptions options , BasicWord word , List<string> entry_parts ){
		this.options = options;
		this.word = word;
		this.entry_parts = entry_parts;
	}

	TagWriterOptions options;
	BasicWord word;
	List<string> entry_parts;

	string getPageid( string name ){
		return "etymology." + AppTagWriterConf.entry2line( word.getEntry() ) + "." + name;
	}

    public override string toGenInternal(){
		TagPage p = new TagPage( getPageid( "first" ) );
        p.setAutoPassPage( "$PAGEID_NEXT_SYMBOL$" , 
            new Condition( AppTagWriterConf.getEntryTestPassVar( word.getEntry() ,word.getEntryidx().Value ) , ConditionSign.EQUALS , "pass"))
        ;

		p.add( new TagImage( "images/learning_bg.png" ) );
		p.add( new TagImage( "sys_images/ety_first.png" ) );
		p.add( new TagText( word.getEntry() ).withPosition( 500 , 350 ).withFont( 70 , "#FFFF00" ) );
		for ( int i= 0 ; i< entry_parts.Count ; i ++ ){
			p.add( new TagText( entry_parts[i] ).withPosition( 350 + i*300 , 620 ) );
		}
        if ( word.getPronunciationSize()>0 ){
            p.add( new TagSound( word.pronunciations[0].getProUrl_forService() )
                .withStopNextPage( "$PAGEID_NEXT_SYMBOL$" ) 
            );
        }
		p.add( new TagAutoNextPage("$PAGEID_NEXT_SYMBOL$" , 2001 ) );
		return new TagWriter( p ).toGen();
	}
}
