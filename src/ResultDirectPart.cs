/*
 * Plain holder for the part a course opens directly: wpart, part, grade, restudy, status, short
 * rate, maximum content count and a floating flag. ResultCourse keeps one of these and reads its
 * wpart for menu keys and for getWpart. ResultCourse's demo constructor builds one with part 1 and
 * maxConCnt 0.
 */
using System;

public class ResultDirectPart
{
    /// <summary>
    /// Public because ResultCourse.toMenuItem reads it directly to build the course key.
    /// </summary>
    public int wpart;

    int part;
    public String grade;
    public String restudy;
    String status;
    float shortrate;
    int maxConCnt;
    bool isFloating;

    public ResultDirectPart(int wpart, int part, String grade, String restudy, String status,
        float shortrate, int maxconcnt, bool isFloating)
    {
        this.wpart = wpart;
        this.part = part;
        this.grade = grade;
        this.restudy = restudy;
        this.status = status;
        this.shortrate = shortrate;
        this.maxConCnt = maxconcnt;
        this.isFloating = isFloating;
    }

    public int getWpart()
    {
        return wpart;
    }

    public int getPart()
    {
        return part;
    }

    public String getGrade()
    {
        return grade;
    }

    public String getRestudy()
    {
        return restudy;
    }

    public String getStatus()
    {
        return status;
    }

    public float getShortRate()
    {
        return shortrate;
    }

    public int getMaxContCnt()
    {
        return maxConCnt;
    }

    public bool IsFloating()
    {
        return isFloating;
    }

    /// <summary>
    /// Lists every field, separated by commas, with no class-name prefix.
    /// </summary>
    public String toString()
    {
        return "wpart=" + wpart + ", part=" + part + ", grade=" + grade
                + ", restudy=" + restudy + ", status=" + status
                + ", shortrate=" + shortrate + ", maxconcnt=" + maxConCnt
                + ", isFloating=" + isFloating;
    }

}
