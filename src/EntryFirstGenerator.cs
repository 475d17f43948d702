/// <summary>
/// Renders the single opening page for a word: the entry in large type, every pronunciation in one
/// sound that stops when the page moves on, and a next button to the next-page placeholder. When
/// the entry's test-pass variable equals "pass", the page instead jumps to the skip-to placeholder,
/// so getEntryidx() must hold a value. The button delay is 2000 for basic-situation words and 4000
/// otherwise, both scaled by getShortRate(); getPageid is public and static so other code can
/// compute the "entry.first.&lt;line&gt;*" id.
/// </summary>
public class EntryFirstGenerator :DataGenerator{
    public EntryFirstGenerator (TagWriterOptions options , BasicWord word){
        this.options = options;
        this.word = word;
    }

    TagWriterOptions options;
    BasicWord word;

    public static string getPageid( string entry ){
        return "entry.first." + AppTagWriterConf.entry2line( entry ) + "*";
    }

	public override string toGenInternal(){
        TagPage p = new TagPage( getPageid( word.getEntry() ) );
        p.setAutoPassPage( "$PAGEID_SKIPTO_SYMBOL$" , 
            new Condition( AppTagWriterConf.getEntryTestPassVar( word.getEntry() , word.getEntryidx().Value ) , ConditionSign.EQUALS , "pass"))
        ;

        p.add( new TagImage("images/learning_bg.png") );
        p.addAll( AppTagWriterConf.getLogoAndBar( "Entry \"" + word.getEntry() + "\"") );
        p.add( new TagText( word.getEntry() ).withFont( 100 , "white" ).withPosition( 500 , 500 ) );
        
        TagSound sound = new TagSound();
        for ( int i= 0 ; i< word.getPronunciationSize() ; i++ ){
            sound.addUrl( word.pronunciations[i].getProUrl_forService() );
            sound.setStopNextPage( "$PAGEID_NEXT_SYMBOL$" , (int)( 1000 * options.getShortRate() ) );
        }
        if ( sound.hasUrls() ){
            p.add( sound );
        }

        //guess&check対象外のentryは   急ぐ 完全に聞き流しタイムとする
        if ( word.isBasicSituation() ){
            p.addAll( AppTagWriterConf.getNextButton( options ,  "$PAGEID_NEXT_SYMBOL$" ,  (int)( 2000 * options.getShortRate() ) ) );
        }
        //guess&checkの時は、絶対1ページ目なので、ユーザーに優しく聞いて学んでもらう
        else{
            p.addAll( AppTagWriterConf.getNextButton( options ,  "$PAGEID_NEXT_SYMBOL$" ,  (int)( 4000 * options.getShortRate() ) ) );
        }
        return new TagWriter( p ).toGen();
    }
}
