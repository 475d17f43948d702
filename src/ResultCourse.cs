/*
 * Describes one enrolled course: its dates, D-day text, rate, grade, restudy value and the direct
 * part it leads to, plus an image path set after construction. Real courses come through the
 * public eleven-argument constructor. Demo entries use the seven-argument constructor, which
 * builds a ResultDirectPart from the demo part and sets isDemo. toMenuItem turns the course into
 * either a part-list entry keyed by its index or a course entry keyed by the direct part's wpart.
 */
using System;

public class ResultCourse {
	int index;
	String name;
	string courseType;
	string courseGrade;
	DateTime studyStart;
	DateTime studyEnd;
	string dday;
	int rate;
	string grade;
	string restudy;
	public ResultDirectPart resultDirectPart;
	bool isDemo;
    public string getImgPath()
    {
        return imgpath;
    }

    public void setImgPath(string imgpath)
    {
        this.imgpath = imgpath;
    }

    /// <summary>
    /// Set only through setImgPath and null until then; getImgPath and getIcon both return it.
    /// </summary>
    string imgpath;

    public ResultCourse(int index, String name,
			String courseType, String courseGrade,
			DateTime studyStart,
			DateTime studyEnd, String dday, int rate, String grade,
			String restudy, ResultDirectPart resultDirectPart) : this(index, name,
			courseType, courseGrade, studyStart, studyEnd, dday, rate,
			grade, restudy, resultDirectPart, false)
    {

	}

	private ResultCourse(int index, String name,
			String courseType, String courseGrade,
			DateTime studyStart,
			DateTime studyEnd, String dday, int rate, String grade,
			String restudy, ResultDirectPart resultDirectPart, bool isDemo)
    {

        this.index = index;
		this.name = name;
		this.courseType = courseType;
		this.courseGrade = courseGrade;
		this.studyStart = studyStart;
		this.studyEnd = studyEnd;
		this.dday = dday;
		// A negative day count gets a D prefix, e.g. "-3" becomes "D-3"; other values such as "5"
		// are kept as given.
		if (this.dday != null && this.dday.StartsWith("-")) {
			this.dday = "D" + this.dday;
		}
		this.rate = rate;
		this.grade = grade;
		this.restudy = restudy;
		this.resultDirectPart = resultDirectPart;
		this.isDemo = isDemo;
	}
	
	/// <summary>
	/// Demo entries use index 0, no course type, grade or dates, and rate 1. Their direct part has
	/// part 1, maxConCnt 0 and demoPartIdx as its wpart.
	/// </summary>
	public ResultCourse (int demoPartIdx, 
			String demoTitle,
			String status,
			float shortRate,
			bool isFloating,
			String grade,
			String restudy) : this(0, demoTitle, null, null, default(DateTime), default(DateTime), null, 1, grade, restudy,
				new ResultDirectPart(demoPartIdx, 1, grade, restudy, status, shortRate, 0, isFloating), true)
	{

	}
	
	
    public int getIndex()
    {
        return index;
    }

    public String getName()
    {
        return name;
    }

    public String getCourseType()
    {
        return courseType;
    }

    public String getCourseGrade()
    {
        return courseGrade;
    }

    public DateTime getStudyStart()
    {
        return studyStart;
    }

    public DateTime getStudyEnd()
    {
        return studyEnd;
    }

    public String getDday()
    {
        return dday;
    }

    public int getRate()
    {
        return rate;
    }

    public String getGrade()
    {
        return grade;
    }

    public String getRestudy()
    {
        return restudy;
    }

    public ResultDirectPart getResultDirectPart()
    {
        return resultDirectPart;
    }

    public bool IsDemo()
    {
        return isDemo;
    }

    /// <summary>
    /// Returns null when there is no direct part; otherwise returns its wpart.
    /// </summary>
    public int? getWpart() {
		if (resultDirectPart == null) return null;
		return resultDirectPart.getWpart();
	}

	public String toString() {
		return "ResultCourse[index=" + index + ", name=" + name + ", study_start=" + studyStart + ", study_end=" + studyEnd + ", dday=" + dday + ", rate=" + rate + ", grade=" + grade + ", restudy=" + restudy + ", direct_part=" + "["+resultDirectPart+"]]";
	}

    /// <summary>
    /// With toPartList the key is the course index. Otherwise the key is the direct part's wpart,
    /// which needs resultDirectPart to be non-null.
    /// </summary>
    public MenuItem toMenuItem(bool toPartList)
    {
        if (toPartList)
        {
            MenuType type = MenuType.PARTLIST;
            MenuKey key = new MenuKey(getIndex()+"", type);
            return new MenuItem(type, key, name, null, getIcon(), null, "partlist", 1, "").withObject(this);
        }
        
        MenuType courseMenuType = MenuType.COURSE;
        MenuKey courseKey = new MenuKey(resultDirectPart.wpart+"", courseMenuType);
        return new MenuItem(courseMenuType, courseKey, name, null, getIcon(), null, "course", 1, "").withObject(this);
    }

    public string getIcon()
    {
        return imgpath;
    }
}
