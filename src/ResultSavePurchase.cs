/*
 * Wraps the Google.ResultHeader that AppCommGoogle.parseGooglePurchase builds from a purchase
 * reply, forwarding its success flag, code and message.
 */
using System;


public class ResultSavePurchase {

	private Google.ResultHeader header;
	
	public ResultSavePurchase(Google.ResultHeader resultHeader) {
		this.header = resultHeader;
	}
	
    public Google.ResultHeader getResultHeader() {
        return header;
    }

    public bool isSucc() {
        return header.isSucc();
    }

    public String getCode() {
        return header.getCode();
    }

    public String getMessage() {
        return header.getMessage();
    }

    /// <summary>
    /// Returns the header's text without the "result=" prefix that the other wrappers add, or an
    /// empty string for a null header.
    /// </summary>
    public String toString() {
        if (header == null) return "";
        return header.toString();
    }
}
