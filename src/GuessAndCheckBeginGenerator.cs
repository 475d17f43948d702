/*
 * Renders the guess&check intro as a one-page "gnc" document: a tick effect when
 * options.isShort(), otherwise the spoken intro, stopped at the next page, followed by the
 * background, logo bar and a title image revealed after 300 scaled by getShortRate().
 */
using Libs;
using UnityEngine;

public class GuessAndCheckBeginGenerator : DataGenerator{
	public GuessAndCheckBeginGenerator( TagWriterOptions options ){
		this.options = options;
	}

	TagWriterOptions options;

	string getPageName(){
		return "guess&check_begin";
	}

    public override string toGenInternal(){
        TagDorlebex tagdoc = new TagDorlebex( "gnc" );
        TagPage p = new TagPage( getPageName()  );
        TagSound sound = new TagSound( options.isShort() ? "sys_audios/effect_tick2.mp3" : "sys_audios/voice_guess_and_check.mp3" ).withStopNextPage( "$PAGEID_NEXT_SYMBOL$" );
        p.add( sound );
        TagImage bg = new TagImage( "images/learning_bg.png" );
        p.add( bg );
        p.addAll( AppTagWriterConf.getLogoAndBar( "Guess&Check Intro" ) );
        
        TagImage img = new TagImage( "sys_images/guess_and_check_title.png" ).withDelay( (int)( 300 * options.getShortRate() ) );
        p.add( img );
        tagdoc.add( p );

        return new TagWriter( tagdoc ).toGen();
    }
}
