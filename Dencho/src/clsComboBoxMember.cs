/*
 * Holds a read-only name and value pair, set only through the public constructor; either part may
 * be null.
 */
using System;

// DropDownList用のメンバー
public class clsComboBoxMember
{
    /// <summary>
    /// These strings equal the Name and Value property names and must change whenever those
    /// properties are renamed.
    /// </summary>
    public const string DISPLAYMEMBER = "Name";
    public const string VALUEMEMBER = "Value";
    private string _name;
    public string Name
    {
        get { return _name;  }
    }

    private System.Object _value;
    public System.Object Value
    {
        get { return _value;  }
    }

    private clsComboBoxMember()
    {
        _name = null;
        _value = null;
    }

    public clsComboBoxMember(string name, System.Object val) : this()
    {
        _name = name;
        _value = val;
    }
}
