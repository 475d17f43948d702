/*
 * Renders the closing etymology page that ties both morphemes back to the word. The two parts and
 * their meanings sit at the tab positions EtymologyPartGenerator supplies; then, only when the
 * word has a pronunciation, a staged column appears: an arrow, the etymology summary box, a second
 * arrow and the entry with its meaning, revealed at two scaled delays before the next button's
 * later delay.
 */
using System.Collections.Generic;
using Libs;
using UnityEngine;

public class EtymologyLastGenerator : DataGenerator{
	public EtymologyLastGenerator( TagWriterOptions options , BasicWord word , List<string> entry_parts ){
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
		TagPage p = new TagPage( getPageid( "etymology last" ) );
        p.setAutoPassPage( "$PAGEID_NEXT_SYMBOL$" , 
            new Condition( AppTagWriterConf.getEntryTestPassVar( word.getEntry() ,word.getEntryidx().Value ) , ConditionSign.EQUALS , "pass"))
        ;

		p.add( new TagImage("images/learning_bg.png") );
		p.add( new TagImage("sys_images/ety_top.png").withPosition( new Position( 500 , 150  ) ) );
		// Reads entry_parts[0] and [1], so the list needs at least two items; titles land at x 250
		// and 750, y 140, meanings at y 210.
		for ( int i= 0 ; i <= 1 ; i++ ){
			p.add( new TagText( entry_parts[i] ).withPosition( EtymologyPartGenerator.getTabTitlex( i ) ,  EtymologyPartGenerator.getTabTitley()).
				withFont( 56 , "white" , "#FFFF00" )
			);
			p.add( new TagText( word.getEtyMorMeaning( i ) ).withPosition( EtymologyPartGenerator.getTabTitlex( i ) , EtymologyPartGenerator.getTabSubTitley() ).withAlign( Halign.CENTER ).
				withFont( 35 , "white" , "#FFFF00" )
			);
		}

		// Base waits of 1500, 3000 and 4000 are scaled by getShortRate(); a rate of 0.5 gives 750,
		// 1500 and 2000, keeping the reveal order.
		int waittime_primary =  (int)( 1500 * options.getShortRate() );
		int waittime_middle = (int)( 3000  * options.getShortRate() );
		int waittime_secondary = (int)( 4000 *options.getShortRate() );
		if ( word.getPronunciationSize()>0 ){
			p.add( new TagSound( word.pronunciations[0].getProUrl_forService() ) );
			// Rows step by 140 from y 350: arrow 350, summary 490, arrow 630, entry and meaning
			// 770.
			int first_row_y = 350;
			int height_of_line = 140;
			p.add( new TagImage( "sys_images/ety_arrow.png" ).withPosition( new Position( 500 , first_row_y ) )
				.withDelay( waittime_primary ) );
			// The summary box appears only when the etymology, its summary and the summary meaning
			// are all non-null.
			if ( word.etymology!=null && word.etymology.ety_summary!=null && word.etymology.ety_summary.ETY_summary_meaning!=null ){
				p.add( new TagImage( "sys_images/ety_box.png" ).withLabel( word.etymology.ety_summary.ETY_summary_meaning )
					.withPosition( new Position( 500 , first_row_y + height_of_line ) ).withDelay( waittime_primary ) 
					.withFont( 49 , "white" , "#FFFF00" )
				);
			}
			p.add( new TagImage( "sys_images/ety_arrow.png" )
				.withPosition( new Position( 500 , first_row_y + height_of_line*2 ) ).withDelay( waittime_middle ) 
			);
			//エントリーだけ先に表示し、 ワンテンポおいて単語の意味を表示する
			p.add( new TagImage( "sys_images/ety_box.png" ).withLabel( "^"+word.getEntry() + "^ : " + word.getMeaning() )
					.withPosition( new Position( 500 , first_row_y + height_of_line*3 ) ).withDelay( waittime_middle ) 
					.withFont( 56 , "white" , "#FFFF00" )
			);
			p.add( new TagImage( "sys_images/ety_box.png" )
					.withPosition( new Position( 500 , first_row_y + height_of_line*3 ) ).withDelay( waittime_middle ) 
			);
			
			p.add( new TagText( "^"+word.getEntry() + "^ : " + word.getMeaning() )
					.withPosition( new Position( 500 , first_row_y + height_of_line*3 ) ).withDelay( waittime_middle ) 
					.withFont( 56 , "white" , "#FFFF00" )
			);
		}


		p.addAll( AppTagWriterConf.getNextButton( options ,  "$PAGEID_NEXT_SYMBOL$" , waittime_secondary ) );

		return new TagWriter( p ).toGen();
	}
}
