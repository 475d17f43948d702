/*
 * Renders a standalone "error" page: a placeholder image, the title in large silver text, the
 * subtitle split by cutInHalfIfLong at width 45 into lines stacked 100 apart from y 500, and an OK
 * button whose click goes to "$back". The one-argument constructor uses "SYSTEM ERROR" as title
 * and null options.
 */
using System.Collections.Generic;
using Libs;

public class ErrorGenerator : DataGenerator{
	public ErrorGenerator( string error ) : this( null , "SYSTEM ERROR" , error ){
	}

	public ErrorGenerator( TagWriterOptions options , string title , string subtitle ){
		this.options = options;
		this.title = title;
		this.subtitle = subtitle;
	}
    
	TagWriterOptions options;
	string title;
	string subtitle;
    public override string toGenInternal(){
		TagPage p = new TagPage( "error" );
		p.add( new TagImage( "sys_images/noimage.png" ).withAlign( Libs.Halign.RIGHT , Libs.Valign.MIDDLE ).withPosition( 280 , 300 ) );
		p.add( new TagText( title ).withAlign( Halign.LEFT ).withPosition( 300 , 300 ).withFont( 110 , "silver" ) );
		List<string> subtitlelines = StringCutter.cutInHalfIfLong( this.subtitle , 45 );
		for ( int i =0 ; i< subtitlelines.Count ; i++ ){
			string line = subtitlelines[i];
			p.add( new TagText( line ).withPosition( 500 , 500 + 100 * i ).withFont( 60 , "gray" ) );
		}

		p.add( new TagImage( "sys_images/okbutton.png" ).withClickPage( "$back" ).withPosition( 500 , 800 ) );
		return new TagWriter( p ).toGen();
	}
}
