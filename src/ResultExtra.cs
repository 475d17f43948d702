/*
 * Carries extra main-menu data: the master phone number, which ResultMainmenu.getMasterPhone
 * returns when it is not blank.
 */
using System;

public class ResultExtra {

    public String masterPhone;

    public ResultExtra(String masterPhone) {
        this.masterPhone = masterPhone;
    }
    
    public String getMasterPhone() {
        return masterPhone;
    }

    public String toString() {
        return "masterPhone=" + masterPhone;
    }
}
