/*
 * Course-list reply holding a required ResultHeader, the courses, optional actual-test data and
 * the raw reply text. toMenuItems turns it into menu entries, first the courses in list order and
 * then the actual-test entry. The count methods report how many courses and how many review words
 * there are.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class ResultMyCourse {

	private ResultHeader header;
	private List<ResultCourse> courses;
	private ResultActual resultActual;
	private string rawData;
	
	/// <summary>
	/// Header-and-raw form: courses and actual test are null, so both counts return 0 and
	/// toMenuItems returns an empty list.
	/// </summary>
	public ResultMyCourse(ResultHeader header, string rawData) : this(header, null, null, rawData) {
	}
	
	public ResultMyCourse(ResultHeader header, List<ResultCourse> courses,
			ResultActual resultActual, string rawData) {
		// Throws ArgumentException on a null header, so the methods below can call it directly.
		if (header == null) {
			throw new ArgumentException("header is null");
		}
		this.header = header;
		this.courses = courses;
		this.resultActual = resultActual;
		this.rawData = rawData;
	}

    public bool isSucc()
    {
        return header.isSucc();
    }

    /// <summary>
    /// True when the code, once trimmed, is "201", e.g. " 201" counts; a null code gives false.
    /// </summary>
    public bool hasNoCourse()
    {
        return header.getCode() != null && getCode().Trim().Equals("201");
    }

    public String getCode()
    {
        return header.getCode();
    }

    public String getMessage()
    {
        return header.getMessage();
    }

    public List<ResultCourse> getCourses()
    {
        return courses;
    }

    public ResultActual getResultActual()
    {
        return resultActual;
    }

    public String getRawData()
    {
        return rawData;
    }

    public String toString() {
        StringBuilder buf = new StringBuilder();
        buf.Append(header.toString());
        if (courses != null) {
            foreach (ResultCourse course in courses) {
                buf.Append(", course=[" + course + "]");
            }
        }
        buf.Append(", actualTest=[" + resultActual + "]");
        return buf.ToString();
    }
    
    /// <summary>
    /// Builds a new list on each call. resultActual.toMenuItem returns null when its word count is
    /// zero or less, and that null is added to the list as well.
    /// </summary>
    public List<MenuItem> toMenuItems(bool toPartList)
    {
        List<MenuItem> menuItems = new List<MenuItem>();
        if (courses != null)
        {
            foreach (ResultCourse course in courses)
            {
                menuItems.Add(course.toMenuItem(toPartList));
            }
        }
        if (resultActual != null)
        {
            menuItems.Add(resultActual.toMenuItem());
        }
        return menuItems;
    }
    
    
    public int getCourseCount() {
        if (courses == null) return 0;
        return courses.Count;
    }
    
    /// <summary>
    /// Returns the word count, not a number of entries, e.g. a test with 25 words gives 25; with no
    /// actual-test data it returns 0.
    /// </summary>
    public int getActualTestCount() {
        if (resultActual == null) return 0;
        return resultActual.getWordnum();
    }
}
