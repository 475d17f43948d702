/*
 * Keeps an ordered list of SlideParts; getList returns the internal list itself, so callers'
 * changes affect it.
 */
using Libs;
using System.Collections.Generic;

public class SlideWordList{
	public SlideWordList(){}
	private List<SlidePart> parts = new List<SlidePart>();
	private List<SlidePart> getSlideParts(){
		return parts;
	}
	public void add(SlidePart slidePart){
		parts.Add(slidePart);
	}
	public List<SlidePart> getList(){
		return parts;
	}
}
