/*
 * Holds the result header of an image-path reply together with its list of ImgPathItem entries,
 * and looks up a path by course index or word-group index. The one-argument constructor leaves the
 * list null.
 */
using System;
using System.Collections.Generic;

public class ResultImgPathList {

	private ResultHeader header;
	private List<ImgPathItem> pathlist;
	
	public ResultImgPathList(ResultHeader resultHeader) :
			this(resultHeader, null) {
	}
	
	public ResultImgPathList(ResultHeader resultHeader,
			List<ImgPathItem> pathList) {
		this.header = resultHeader;
		this.pathlist = pathList;
	}
	
    public ResultHeader getResultHeader() {
        return header;
    }
    

    public List<ImgPathItem> getPathList() { 
        return pathlist; 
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
    /// Linear search that returns the path of the first item with a matching course index, or null
    /// when none matches. It needs a non-null list, so it can't be used on an instance built with
    /// the one-argument constructor.
    /// </summary>
    public String findPathByCourse(int courseidx) {
        int index = pathlist.FindIndex((ImgPathItem item) =>
        {

            return item.getCourseidx() == courseidx;
        });
        if (index != -1) {
            return pathlist[index].getPath();
        }
        return null;
    }
    
    /// <summary>
    /// Returns the path of the first item whose getWordgroupidx equals the argument, or null.
    /// </summary>
    public String findPathByWordgroup(int wordgroupidx) {
        int index = pathlist.FindIndex((ImgPathItem item) =>
        {

            return item.getWordgroupidx() == wordgroupidx;
        });
        if (index != -1) {
            return pathlist[index].getPath();
        }
        return null;
    }

    /// <summary>
    /// Each part is added only when present, so a null header and a null list give an empty string.
    /// </summary>
    public String toString() {
        return (header != null ? "result=" + header.toString() : "") + 
        	(pathlist != null ? "pathList=" + pathlist : "");
    }
}
