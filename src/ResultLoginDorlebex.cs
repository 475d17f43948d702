/*
 * Login result that implements ResultLogin with a member number, email, names, a teacher flag and
 * a list of plans, all behind a required ResultHeader. Success, code and message come from the
 * header. The plan methods report whether a plan is held, with an "ALL" plan counting as every
 * plan, and build a display string of plan labels through Wwwplan.
 */
using System;
using System.Text;
using System.Collections.Generic;

public class ResultLoginDorlebex : ResultLogin
{
    private ResultHeader header;
    private int? member;
    private String email;
    private String name;
    private String nickName;
    private bool is_teacher;
    private List<Plan> plans;
    private String fullName;

    /// <summary>
    /// Header-only form: all other fields are null and is_teacher is false, so fullName becomes
    /// "()".
    /// </summary>
    public ResultLoginDorlebex(ResultHeader header) :
            this(header, null, null, null, null, false, null)
    {

    }

    public ResultLoginDorlebex(ResultHeader header, int? member, String email,
            String name, String nickName, bool is_teacher, List<Plan> plans)
    {
        // A null header throws ArgumentException, which lets the forwarding methods below use it
        // without checks.
        if (header == null)
        {
            throw new ArgumentException("header is null");
        }
        this.header = header;
        this.member = member;
        this.email = email;
        this.name = name;
        this.nickName = nickName;
        this.is_teacher = is_teacher;
        this.plans = plans;

        // Computed once here, e.g. name "A" with email "b" gives "A(b)"; there are no setters, so
        // it never goes out of step.
        this.fullName = this.name + "(" + this.email + ")";
    }

    public bool isSucc()
    {
        return header.isSucc();
    }

    public String getCode()
    {
        return header.getCode();
    }

    public String getMessage()
    {
        return header.getMessage();
    }

    public int? getMember()
    {
        return member;
    }

    public String getEmail()
    {
        return email;
    }

    public String getName()
    {
        return name;
    }

    public String getNickName()
    {
        return nickName;
    }

    public List<Plan> getPlans()
    {
        return plans;
    }

    /// <summary>
    /// Joins the labels of the plans that Wwwplan.get recognizes and puts the separator adding
    /// between them, e.g. two known plans labelled "A" and "B" with ", " give "A, B". Returns null
    /// when plans is null and an empty string when no plan is recognized. Null plans and unknown
    /// names are skipped.
    /// </summary>
    public String getPlansName(String adding)
    {
        if (plans == null) return null;
        StringBuilder result = new StringBuilder();
        foreach (Plan plan in plans)
        {
            if (plan != null)
            {
                Wwwplan wwwplan = Wwwplan.get(plan.getName());
                if (wwwplan != null)
                {
                    if (!result.ToString().Equals(""))
                    {
                        result.Append(adding);
                    }

                    result.Append(wwwplan.getLabel());
                }
            }
        }
        return result.ToString();
    }

    /// <summary>
    /// Returns false for a null name or an empty plan list. Any plan named "ALL" makes every name
    /// true; otherwise the name must match exactly.
    /// </summary>
    public bool hasPlan(String name)
    {
        if (plans == null || plans.Count == 0 || name == null) return false;
        if (hasAllPlan()) return true;

        foreach (Plan plan in plans)
        {
            if (plan != null && plan.getName() != null && plan.getName().Equals(name))
            {
                return true;
            }
        }
        return false;
    }

    public bool hasAllPlan()
    {
        if (plans == null || plans.Count == 0) return false;

        foreach (Plan plan in plans)
        {
            if (plan != null && plan.getName() != null && plan.getName().Equals("ALL"))
            {
                return true;
            }
        }
        return false;
    }

    public String getFullName()
    {
        return fullName;
    }

    public String toString()
    {
        return header.toString() + ", member=" + member
                + ", email=" + email + ", name=" + name + ", nickname=" + nickName;
    }

    /// <summary>
    /// Returns the member number as the user index.
    /// </summary>
    public int? getUseridx()
    {
        return member;
    }

    public string getOrgName()
    {
        return null;
    }

    public bool isTeacher()
    {
        return is_teacher;
    }
}
