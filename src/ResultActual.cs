/*
 * Holds the actual-test review data that ResultMyCourse keeps (status, part, grade and word count)
 * and turns it into a menu entry when there are words to review.
 */
using System;

public class ResultActual
{
    String status;
    int part;
    String grade;
    int wordnum;

    public ResultActual(String status, int part, String grade, int wordnum)
    {
        this.status = status;
        this.part = part;
        this.grade = grade;
        this.wordnum = wordnum;
    }

    public String getStatus()
    {
        return status;
    }

    public void setStatus(String status)
    {
        this.status = status;
    }

    public int getPart()
    {
        return part;
    }

    public void setPart(int part)
    {
        this.part = part;
    }

    public String getGrade()
    {
        return grade;
    }

    public void setGrade(String grade)
    {
        this.grade = grade;
    }

    public int getWordnum()
    {
        return wordnum;
    }

    public void setWordnum(int wordnum)
    {
        this.wordnum = wordnum;
    }

    public String toString()
    {
        return "ResultActual[status=" + status + ", part=" + part + ", grade=" + grade + ", wordnum=" + wordnum + "]";
    }

    public MenuItem toMenuItem()
    {
        MenuType type = MenuType.ACTUALTEST;
        MenuKey key = new MenuKey(CmsCommonConf.getWordpartidx(100, 1), type);
        // With a word count of zero or less no entry is made and null is returned;
        // ResultMyCourse.toMenuItems adds that null to its list as is.
        if (getWordnum() <= 0)
        {
            return null;
        }

        // The menu item carries this object through withObject, so the review counts stay
        // reachable from the entry.
        return new MenuItem(type, key, "복습하기", null, "menu_images/box_actualtest.png", null, "actualtest", 1, "").withObject(this);
    }
}
