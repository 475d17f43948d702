/*
 * Mutable holder for one content entry: its number, name, optional conidx and menu type.
 */
using System;

public class ResultCon
{
    /// <summary>
    /// Public and set only by the constructor; unlike the other fields it has no getter or setter.
    /// </summary>
    public int no;

    private String name;
    private MenuType menuType;
    /// <summary>
    /// Nullable, since the constructor accepts null. setConidx only takes an int, so a value set
    /// through it can't be cleared that way.
    /// </summary>
    private int? conidx;

    public String getName()
    {
        return name;
    }

    public void setName(String name)
    {
        this.name = name;
    }

    public MenuType getMenuType()
    {
        return menuType;
    }

    public void setMenuType(MenuType menuType)
    {
        this.menuType = menuType;
    }

    public void setConidx(int conidx)
    {
        this.conidx = conidx;
    }

    public int? getConidx()
    {
        return conidx;
    }

    public ResultCon(int no, String name, int? conidx, MenuType menuType)
    {
        this.no = no;
        this.name = name;
        this.conidx = conidx;
        this.menuType = menuType;
    }

    public override String ToString()
    {
        return "ResultCon [name=" + name + ", conidx=" + conidx + ", menuType=" + menuType + "]";
    }
}
