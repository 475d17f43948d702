/*
 * Renders one etymology page about a single morpheme, chosen by gentype: its meaning, a related
 * Chinese character, an image, or a list of similar words. Every kind shares a header: the
 * learning background, a left or right tab picked by mor_idx, the first morpheme greyed out when
 * the second is shown, and the current morpheme with its meaning under its tab. A kind whose data
 * is missing yields null instead of a page. The static tab coordinates are also used by the
 * closing etymology page, and getMorParts builds the two-item morpheme list these pages index.
 */
using System;
using System.Collections.Generic;
using Libs;
using UnityEngine;

public class EtymologyPartGenerator : DataGenerator{

	public EtymologyPartGenerator( TagWriterOptions options , BasicWord word , int gentype , List<string> mor_parts , int mor_idx ){
		this.options = options;
		this.word = word;
		this.gentype = gentype;
		this.mor_parts = mor_parts;
		this.mor_idx = mor_idx;
	}

	TagWriterOptions options;
	BasicWord word;
	int gentype;
	List<string> mor_parts;
	int mor_idx;
	/// <summary>
	/// Values for gentype; any other value falls through every branch and returns null.
	/// </summary>
	public const int GEN_MEANING = 0;
	public const int GEN_CHINESE = 1;
	public const int GEN_IMAGE = 2;
	public const int GEN_SIMILAR = 3;



	string getPageid( string name ){
		return "etymology." + AppTagWriterConf.entry2line( word.getEntry() ) + "." + name;
	}


	/// <summary>
	/// mor_idx 0 gets the left tab; any other index gets the right one.
	/// </summary>
	public TagImage getTabBackground(){
		if ( mor_idx==0 ){
			return new TagImage( "sys_images/ety_left_bg.png" );
		}
			
		else{
			return new TagImage( "sys_images/ety_right_bg.png" );
		}
	}

	/// <summary>
	/// Tab centres are 500 apart: part 0 at x 250, part 1 at x 750.
	/// </summary>
	public static int getTabTitlex( int entry_part_idx ){
		return 250 + 500 * entry_part_idx;
	}

	public static int getTabTitley(){
		return 140;
	}
	/// <summary>
	/// Meanings sit one 70 row under the titles, at y 210.
	/// </summary>
	public static int getTabSubTitley(){
		return getTabTitley() + 70;
	}
	
	public override string toGenInternal(){
		TagPage p = null;

		// word.etymology and its ety_parts must exist and mor_idx must be a valid index; only a
		// null entry at that index is handled, by returning null.
		ETY_part ety_part = word.etymology.ety_parts[mor_idx];
		if ( ety_part==null ){
			return null;
		}

		//morpheme meaning
		if ( gentype == GEN_MEANING ){
			p = new TagPage( getPageid( "meaning." + mor_idx ) );
			p.setAutoPassPage( "$PAGEID_NEXT_SYMBOL$" , 
				new Condition( AppTagWriterConf.getEntryTestPassVar( word.getEntry() ,word.getEntryidx().Value ) , ConditionSign.EQUALS , "pass"))
			;

			p.add( new TagImage( "images/learning_bg.png" ) );
			p.add( getTabBackground() );
			// Only mor_idx 1 draws the first morpheme's header, in grey and dim yellow, beside the
			// current one in white.
			if ( mor_idx == 1 ){
				//１つ前の単語も表示しておく
				p.add( new TagText( mor_parts[0] ).withPosition( EtymologyPartGenerator.getTabTitlex( 0 ) ,  EtymologyPartGenerator.getTabTitley()).withAlign( Halign.CENTER ).
					withFont( 56 , "gray" , "#999900" )
				);
				p.add( new TagText( word.getEtyMorMeaning( 0 ) ).withPosition( EtymologyPartGenerator.getTabTitlex( 0 ) , EtymologyPartGenerator.getTabSubTitley() ).withAlign( Halign.CENTER ).
					withFont( 35 , "gray" , "#999900" )
				);
			}
			p.add( new TagText( mor_parts[mor_idx] ).withPosition( EtymologyPartGenerator.getTabTitlex( mor_idx ) ,  EtymologyPartGenerator.getTabTitley()).withAlign( Halign.CENTER ).
				withFont( 56 , "white" , "#FFFF00" )
			);
			// The meaning page repeats the current meaning large at the screen centre rather than
			// under its tab.
			p.add( new TagText( word.getEtyMorMeaning( mor_idx ) ).withPosition( 500 , 500 ).withAlign( Halign.CENTER ).
				withFont( 56 , "white" , "#FFFF00" )
			);

			if ( ety_part.ety_infos.hasNarrationUrl() ){
				TagSound sound = new TagSound();
				//遅いとユーザーにわからないテストが生まれるため、単語ごの解説の感覚はとても短い。故にどうしても途中で送ってしまう。
				sound.addUrl( options.isShort() ? "sys_audios/effect_tick2.mp3" : ety_part.ety_infos.getNarrationUrl_forService() );
				sound.withStopNextPage( "$PAGEID_NEXT_SYMBOL$" );
				p.add( sound );
			}
			else{
				// Without narration the page advances on its own after 2000 scaled by the short
				// rate.
				p.add( new TagAutoNextPage("$PAGEID_NEXT_SYMBOL$" , (int)( 2000 * options.getShortRate() ) ) );
			}
			return new TagWriter( p ).toGen();
		}

		else if ( gentype == GEN_CHINESE ){
			// Both the container and its ety_chinese entry are required; otherwise this branch
			// builds nothing and the method ends with null.
			if ( ety_part.ety_chineses != null && ety_part.ety_chineses.ety_chinese !=null ){
			p = new TagPage( getPageid( "chinese." + mor_idx ) );
			p.setAutoPassPage( "$PAGEID_NEXT_SYMBOL$" , 
				new Condition( AppTagWriterConf.getEntryTestPassVar( word.getEntry() ,word.getEntryidx().Value ) , ConditionSign.EQUALS , "pass"))
			;

			p.add( new TagImage( "images/learning_bg.png" ) );
			p.add( getTabBackground() );
			if ( mor_idx == 1 ){
				//１つ前の単語も表示しておく
				p.add( new TagText( mor_parts[0] ).withPosition( EtymologyPartGenerator.getTabTitlex( 0 ) ,  EtymologyPartGenerator.getTabTitley()).withAlign( Halign.CENTER ).
					withFont( 56 , "gray" , "#999900" )
				);
				p.add( new TagText( word.getEtyMorMeaning( 0 ) ).withPosition( EtymologyPartGenerator.getTabTitlex( 0 ) , EtymologyPartGenerator.getTabSubTitley() ).withAlign( Halign.CENTER ).
					withFont( 35 , "gray" , "#999900" )
				);
			}
			p.add( new TagText( mor_parts[mor_idx] ).withPosition( EtymologyPartGenerator.getTabTitlex( mor_idx ) ,  EtymologyPartGenerator.getTabTitley()).withAlign( Halign.CENTER ).
				withFont( 56 , "white" , "#FFFF00" )
			);
			p.add( new TagText( word.getEtyMorMeaning( mor_idx ) ).withPosition( EtymologyPartGenerator.getTabTitlex( mor_idx ) , EtymologyPartGenerator.getTabSubTitley() ).withAlign( Halign.CENTER ).
				withFont( 35 , "white" , "#FFFF00" )
			);

			//ここから
			p.add( new TagText( ety_part.ety_chineses.ety_chinese.ety_chinese_text ).withPosition( 500 , 500 ).withAlign( Halign.CENTER ).
				withFont( 91 , "WHITE" , "#FFFF00" )
			);
			p.add( new TagText( ety_part.ety_chineses.ety_chinese.ety_chinese_meaning ).withPosition( 500 , 650 ).withAlign( Halign.CENTER ).
				withFont( 56 , "white" , "#FFFF00" )
			);

			p.add( new TagAutoNextPage("$PAGEID_NEXT_SYMBOL$" , (int)( 2000 * options.getShortRate() )  ) );
			
			return new TagWriter( p ).toGen();
			}
		}
		
		else if ( gentype == GEN_IMAGE ){
			// Only a media entry whose type is exactly "img" (case-sensitive Equals) is shown;
			// other types give null.
			if (ety_part.ety_multi != null && ety_part.ety_multi.type != null && ety_part.ety_multi.type.Equals( "img" ) ){
			p = new TagPage( getPageid( "image." + mor_idx ) );
			p.setAutoPassPage( "$PAGEID_NEXT_SYMBOL$" , 
				new Condition( AppTagWriterConf.getEntryTestPassVar( word.getEntry() ,word.getEntryidx().Value ) , ConditionSign.EQUALS , "pass"))
			;

			p.add( new TagImage( "images/learning_bg.png" ) );
			p.add( getTabBackground() );
			if ( mor_idx == 1 ){
				//１つ前の単語も表示しておく
				p.add( new TagText( mor_parts[0] ).withPosition( EtymologyPartGenerator.getTabTitlex( 0 ) ,  EtymologyPartGenerator.getTabTitley()).withAlign( Halign.CENTER ).
					withFont( 56 , "gray" , "#999900" )
				);
				p.add( new TagText( word.getEtyMorMeaning( 0 ) ).withPosition( EtymologyPartGenerator.getTabTitlex( 0 ) , EtymologyPartGenerator.getTabSubTitley() ).withAlign( Halign.CENTER ).
					withFont( 35 , "gray" , "#999900" )
				);
			}
			p.add( new TagText( mor_parts[mor_idx] ).withPosition( EtymologyPartGenerator.getTabTitlex( mor_idx ) ,  EtymologyPartGenerator.getTabTitley()).withAlign( Halign.CENTER ).
				withFont( 56 , "white" , "#FFFF00" )
			);
			p.add( new TagText( word.getEtyMorMeaning( mor_idx ) ).withPosition( EtymologyPartGenerator.getTabTitlex( mor_idx ) , EtymologyPartGenerator.getTabSubTitley() ).withAlign( Halign.CENTER ).
				withFont( 35 , "white" , "#FFFF00" )
			);

			//ここから
			p.add( new TagImage( ety_part.ety_multi.getImgUrl_forService() ).withBorder( 5 ).withPosition( new Position( 500 , 600 , 800 , 600 , false ) ) );
			// Image and Chinese pages carry no sound and advance after 2000 scaled by the short
			// rate.
			p.add( new TagAutoNextPage("$PAGEID_NEXT_SYMBOL$" , (int)( 2000 * options.getShortRate() )  ) );
			
			return new TagWriter( p ).toGen();
			}
		}

		else if ( gentype == GEN_SIMILAR ){
			if ( ety_part.ety_siblings != null &&  ety_part.ety_siblings.Count > 0 ){
			p = new TagPage( getPageid( "similar." + mor_idx ) );
			p.setAutoPassPage( "$PAGEID_NEXT_SYMBOL$" , 
				new Condition( AppTagWriterConf.getEntryTestPassVar( word.getEntry() ,word.getEntryidx().Value ) , ConditionSign.EQUALS , "pass"))
			;

			p.add( new TagImage( "images/learning_bg.png" ) );
			p.add( getTabBackground() );
			if ( mor_idx == 1 ){
				//１つ前の単語も表示しておく
				p.add( new TagText( mor_parts[0] ).withPosition( EtymologyPartGenerator.getTabTitlex( 0 ) ,  EtymologyPartGenerator.getTabTitley()).withAlign( Halign.CENTER ).
					withFont( 56 , "gray" , "#999900" )
				);
				p.add( new TagText( word.getEtyMorMeaning( 0 ) ).withPosition( EtymologyPartGenerator.getTabTitlex( 0 ) , EtymologyPartGenerator.getTabSubTitley() ).withAlign( Halign.CENTER ).
					withFont( 35 , "gray" , "#999900" )
				);
			}
			p.add( new TagText( mor_parts[mor_idx] ).withPosition( EtymologyPartGenerator.getTabTitlex( mor_idx ) ,  EtymologyPartGenerator.getTabTitley()).withAlign( Halign.CENTER ).
				withFont( 56 , "white" , "#FFFF00" )
			);
			p.add( new TagText( word.getEtyMorMeaning( mor_idx ) ).withPosition( EtymologyPartGenerator.getTabTitlex( mor_idx ) , EtymologyPartGenerator.getTabSubTitley() ).withAlign( Halign.CENTER ).
				withFont( 35 , "white" , "#FFFF00" )
			);
			
			// cnt counts rendered rows and sets each row's y and reveal delay.
			int cnt= 0 ;
			
			int delaytime = (int)( 2000  * options.getShortRate());
			foreach ( ETY_sibling sibling in ety_part.ety_siblings ){
				// Rows appear one delaytime apart. Example with three siblings at rate 1: delays
				// 0, 2000 and 4000, at y 500, 600 and 700.
				int wait_time = cnt * delaytime;			
				p.add( new TagText( sibling.ETY_sibling_text ).withDelay( wait_time ).withPosition( 100 , 500+100*cnt ).
					withAlign( Halign.LEFT ).
					withFont( 56 , "white" , "#FFFF00" )
				);
				p.add( new TagText( sibling.ETY_sibling_meaning ).withDelay( wait_time ).withPosition( 450 , 500+100*cnt ).
					withAlign( Halign.LEFT ).
					withFont( 42 , "white" , "#FFFF00" )
				);

				// Each sibling gets its own TagSound; the icon at x 430 and the sound are added
				// only when that sibling has a URL.
				TagSound sound = new TagSound();
				if ( sibling.hasSoundUrl() ){
					sound.addUrl( sibling.getSoundUrl_forService() ).withDelay( wait_time );
				}
				if ( sound.hasUrls() ){
					p.add( new TagImage( "sys_images/sound_icon.png" ).withDelay( wait_time ).withPosition( new Position( 430 , 500+100*cnt ) ) );
					p.add( sound );
				}

				cnt ++;
			}

			// The next button waits for all rows: three siblings at rate 1 give 3 * 2000 = 6000.
			p.addAll( AppTagWriterConf.getNextButton( options ,  "$PAGEID_NEXT_SYMBOL$" , cnt * delaytime ) );

			if ( cnt > 0 ){
				return new TagWriter( p ).toGen();
			}
			}
		}
		
		// Reached for an unknown gentype or when the chosen kind lacks its data.
		return null;


	}

    /// <summary>
    /// Returns [left morpheme, right morpheme] from FlashXmlFunc using the entry and the first two
    /// etymology parts, so the word needs an etymology with at least two parts; indexes 0 and 1
    /// match mor_idx.
    /// </summary>
    public static List<String>getMorParts( BasicWord word ){
        List<String> mor_parts = new List<string>();
        mor_parts.Add( FlashXmlFunc.getLeftMorXml( word.getEntry() , word.etymology.ety_parts[0].getEntry()  , word.etymology.ety_parts[1].getEntry() , false ) );
        mor_parts.Add( FlashXmlFunc.getRightMorXml( word.getEntry() , word.etymology.ety_parts[0].getEntry()  , word.etymology.ety_parts[1].getEntry() , false ));
        return mor_parts;
    }
}
