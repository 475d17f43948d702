/*
 * Wraps the ResultHeader of a coupon-consume reply and forwards its success flag, code and
 * message.
 */
using System;

public class ResultCouponConsume {

	private ResultHeader header;
	
	public ResultCouponConsume(ResultHeader resultHeader) {
		this.header = resultHeader;
	}
	
    public ResultHeader getResultHeader() {
        return header;
    }

    /// <summary>
    /// The forwarding methods dereference header directly and need it to be non-null; only toString
    /// checks for null, and it returns an empty string in that case.
    /// </summary>
    public bool isSucc() {
        return header.isSucc();
    }

    public String getCode() {
        return header.getCode();
    }

    public String getMessage() {
        return header.getMessage();
    }

    public String toString() {
        if (header == null) return "";
        return "result=" + header.toString();
    }
}
