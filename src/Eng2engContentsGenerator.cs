/*
 * Builds a two-page English-to-English study unit for one word and renders it to text through
 * TagWriter, or returns null when the word has no eng2eng data. The definition page shows the
 * entry, optional synonyms and the definition wrapped into coloured lines over a background sized
 * to the line count, plays pronunciation and definition audio, and its next button targets the
 * sentence page. The sentence page shows an optional image, the example sentence in one or two
 * lines, its translation and its first sound, then hands off to the next-page placeholder.
 */
using System;
using System.Collections.Generic;
using Libs;
using UnityEngine;




public class Eng2engContentsGenerator :DataGenerator{
    public Eng2engContentsGenerator(TagWriterOptions options , BasicWord word){
        this.options = options;
        this.word = word;
    }

    TagWriterOptions options;
    BasicWord word;

    /// <summary>
    /// Ids are "eng2eng.&lt;entry line&gt;." plus "definition" for seq 0 and "sentence" for any
    /// other seq, so getPageid(1) is both the sentence page's own id and the definition page's
    /// next-button target.
    /// </summary>
    string getPageid( int seq ){
        return "eng2eng." +AppTagWriterConf.entry2line ( word.getEntry() )  + "." + ( seq ==0 ? "definition" : "sentence" );
    }

    /// <summary>
    /// From seq 0 the next page is the sentence page; for any other seq it is the literal next-page
    /// placeholder, which the sentence page's next button uses.
    /// </summary>
    string getPageidNext( int seq ){
        if ( seq ==0 ){
            return getPageid( 1 );
        }
        else{
            return "$PAGEID_NEXT_SYMBOL$";
        }
    }

	public override string toGenInternal(){
		if ( word.eng2eng==null ){
			return null;
		}
        TagDorlebex tagdoc = new TagDorlebex( "eng2eng" );
        
        //eng2eng-def
        TagPage p = new TagPage( getPageid( 0 ) );
        // When the entry's test-pass variable equals "pass", the definition page passes straight
        // to the placeholder; getEntryidx() must hold a value, since .Value on an empty nullable
        // throws.
        p.setAutoPassPage( "$PAGEID_NEXT_SYMBOL$" , new Condition( AppTagWriterConf.getEntryTestPassVar( word.getEntry() , word.getEntryidx().Value ) , ConditionSign.EQUALS , "pass" ) );
        p.add( new TagImage("images/learning_bg.png") );
        if ( word.eng2eng.image!=null ){
            TagImage image = new TagImage( word.eng2eng.image.getImgUrl_forService() );
            image.addEffect( EffectType.FLOATING )
                .withPosition( new Position( 500 , 500 , 727 , 903 , true ) );
            p.add(image);
        }
        //eng2eng-def-def-italic
        List<TortevioFont> fonts_definition = new List<TortevioFont>();
        if ( word.eng2eng.definition != null ){ 
            TortevioString def_string = new TortevioString( 50 , "white" , "#FFFF00" );
            // setString wraps the definition at this width and returns one TortevioFont per
            // displayed line, each carrying its own colour.
            def_string.setLineWidth( 1000 );
            fonts_definition = def_string.setString( word.eng2eng.definition );
        }
        //eng2eng-def-definition
        bool isShowSynonyms = word.eng2eng.synonyms != null && word.eng2eng.synonyms.CompareTo( word.getEntry() ) != 0;
        // Height is 70 per row: 3 header rows (3.5 with synonyms) plus one per definition line.
        // Example: no synonyms and 2 lines give 70 * 5 = 350, a box centred at y 500 spanning 325
        // to 675.
        int defbg_height = Mathf.RoundToInt( (70) * ( ( isShowSynonyms ? 3.5f : 3 ) + fonts_definition.Count ) );
        p.add( new TagImage("sys_images/bg_black_50.png").withPosition( new Position( 500 , 500 , 1000 , defbg_height ) ) );
        // The entry sits 0.8 of a row below the box top: with height 350 that is 500 - 175 + 56 =
        // 381; a synonym line goes 84 below it.
        int base_entry_y = 500 - Mathf.RoundToInt( defbg_height * 0.5f ) + Mathf.RoundToInt(70 * 0.8f);
        p.add( new TagText( word.getEntry() )
            .withFont( 80 , "#FFFF00" )
            .addEffect( EffectType.FLOATING )
            .withPosition( 97 , base_entry_y ).withAlign( Halign.LEFT )
        );
        if ( isShowSynonyms ){
            TagText tag = new TagText( word.eng2eng.synonyms ).addEffect( EffectType.FLOATING )
                .withPosition( 128 , Mathf.RoundToInt( base_entry_y + 70 * 1.2f ) ).withAlign( Halign.LEFT ).withFont( 50 , "#e5a001" , "00ffff" );
            p.add( tag );
        }
        if ( fonts_definition.Count > 0 ){
            // Definition lines are anchored from the box bottom: height 350 and 2 lines give 500 +
            // round(175 - 2.31 * 70) = 513, so rows fall at 513 and 583.
            base_entry_y = 500 + Mathf.RoundToInt( defbg_height * 0.5f - ( fonts_definition.Count + 0.31f ) * 70 );
            for ( int i= 0 ; i< fonts_definition.Count ; i++ ){
                //eng2eng-def-definition-clip
                //display stringは プレイヤーにとって書き取りに使うので、空白除去をしう
                TortevioFont font = fonts_definition[i];
                TagText tag = new TagText( font.getStringTrim() ).addEffect( EffectType.FLOATING )
                    .withPosition( 128 , base_entry_y + i * 70 ).withAlign( Halign.LEFT )
                    .withFont( 50 , ColorUtility.ToHtmlStringRGB( font.getJColor() )  );
                p.add( tag );
            }
        }


        //eng2eng-def-sound
        if ( word.getPronunciationSize()>0 ){
            TagSound sound = new TagSound();
            // Picks the last pronunciation, e.g. index 2 when there are three.
            int soundidx = Math.Max(0 , word.getPronunciationSize()-1 );
            sound.addUrl( word.pronunciations[soundidx].getProUrl_forService() );
            p.add( sound );
        }
        
        
        //eng2eng-def_sound
        if ( word.eng2eng.hasSounds() ){
            TagSound sound = new TagSound();
            for ( int i= 0 ; i< word.eng2eng.sounds.Count ; i++ ){
                sound.addUrl( word.eng2eng.getSound_forService(i) ).withDelay( 2000 );
            }
            p.add( sound );
        }
        // The delay is 3000 scaled by getShortRate(); a rate of 0.5 gives 1500.
        p.addAll( AppTagWriterConf.getNextButton( options ,  getPageid(1) , (int)( 3000 * options.getShortRate() ) ) );
        tagdoc.add( p );



        //eng2eng-sentence
        TagPage p2 = new TagPage( getPageid(1) );
        p2.add( new TagImage("images/learning_bg.png") );
        p2.addAll( AppTagWriterConf.getLogoAndBar( "English 2 English.." ) );
        //eng2eng-sentence-background  ( 絵内に配置されているので、生成は不用 )
        //eng2eng-sentence-image
        if ( word.eng2eng.sentence!=null && word.eng2eng.sentence.hasImage() ){
            TagImage image = new TagImage( word.eng2eng.sentence.getFirstImageUrl_forService() ).addEffect( EffectType.FLOATING )
                .withPosition( new Position( 500 , 411 , 586 , 694 , false ) );
            p2.add(image);
        }
        if ( word.eng2eng.sentence!=null && word.eng2eng.sentence.SNT_text!=null ){
            //eng2eng-sentence-certain_words また、半分半分配置をする
            List<String> lines = StringCutter.cutInHalfIfLong( word.eng2eng.sentence.SNT_text , 45 );
            if ( lines!=null ){
                // One line is centred at y 900 on a 140-high strip; two lines use a 175-high strip
                // with rows at 860 and 940.
                if ( lines.Count==1 ){
                    int height = 140;
                    TagImage bg = new TagImage( "sys_images/bg_black.png" ).withPosition( 
                        new Position( 500 , 900 , 1000 , height)
                    );
                    TagText sentence_line1 = new TagText( lines[0] ).withPosition( 500 , 900 ).withAlign( Halign.CENTER ).withFont( 49 , "#FFFFFF" , "#FFFF00" );
                    if ( options.IsFloating() ){
                        sentence_line1=sentence_line1.addEffect( EffectType.FLOATING );
                    }
                    p2.add( bg );
                    p2.add( sentence_line1 );
                }
                else if ( lines.Count>=2 ){
                    int height = 175;
                    TagImage bg = new TagImage( "sys_images/bg_black.png" ).withPosition( 
                        new Position( 500 , 900 , 1000 , height)
                    );
                    TagText sentence_line1 = new TagText( lines[0] ).withPosition( 500 , 860 ).withAlign( Halign.CENTER ).withFont( 49 , "#FFFFFF" , "#FFFF00" );
                    if ( options.IsFloating() ){
                        sentence_line1=sentence_line1.addEffect( EffectType.FLOATING );
                    }
                    TagText sentence_line2 = new TagText( lines[1] ).withPosition( 500 , 940 ).withAlign( Halign.CENTER ).withFont( 49 , "#FFFFFF" , "#FFFF00" );
                    if ( options.IsFloating() ){
                        sentence_line2=sentence_line2.addEffect( EffectType.FLOATING );
                    }
                    p2.add( bg );
                    p2.add( sentence_line1 );
                    p2.add( sentence_line2 );
                }
            }

            //eng2eng-sentence-translation
            if ( word.eng2eng.sentence.SNT_meaning!=null ){
                p2.addAll( AppTagWriterConf.getTranslation( word.eng2eng.sentence.SNT_meaning ) );
            }
        }
        

        //eng2eng-sentence-sound
        TagSound sound2 = new TagSound();
        if ( word.eng2eng.sentence!=null && word.eng2eng.sentence.getSoundSize() > 0 ){
            sound2.addUrl( word.eng2eng.sentence.SNT_sounds[0].getUrlForService() );
        }
        p2.add( sound2 );
        
        //eng2eng-sentence-nextbutton
        p2.addAll( AppTagWriterConf.getNextButton( options ,  getPageidNext(1) , (int)( 3000 * options.getShortRate() ) ) );
        tagdoc.add( p2 );


        return new TagWriter( tagdoc ).toGen();
	}
}
