/*
 * Wraps the ResultHeader of a course-remove reply and forwards its success flag, code and message.
 * The forwarders need a non-null header, while toString returns an empty string for a null one.
 */
using System;

public class ResultCourseRemove {

	private ResultHeader header;
	
	public ResultCourseRemove(ResultHeader resultHeader) {
		this.header = resultHeader;
	}
	
    public ResultHeader getResultHeader() {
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

    public String toString() {
        if (header == null) return "";
        return "result=" + header.toString();
    }
}
