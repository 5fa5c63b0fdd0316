/*
 * Holds one card holder's record as plain properties, each reading and writing its own private
 * field with no checks. CardUserInfosId carries the DataAnnotations [Key] attribute, which marks
 * it as the entity's primary key for tools that read that attribute. DeviceInfosId is a string
 * while every other id here is an int.
 */
namespace EntityModel
{
    using System;
using System.ComponentModel.DataAnnotations;

public class AcUserInfo
{
    private int _CardUserInfosId;
    private string _DeviceInfosId;
    private string _CardUserName;
    private int _Gender;
    private string _PhoneNumber;
    private int _Age;
    /// <summary>
    /// A separate value from CardUserInfosId; nothing in this class keeps the two in step.
    /// </summary>
    private int _CardUserInfoId;

    [Key]
    public int CardUserInfosId {
        get {
            return _CardUserInfosId;
        }
        set {
            _CardUserInfosId = value;
        }
    }

    public string DeviceInfosId {
        get {
            return _DeviceInfosId;
        }
        set {
            _DeviceInfosId = value;
        }
    }

    public string CardUserName {
        get {
            return _CardUserName;
        }
        set {
            _CardUserName = value;
        }
    }

    public int Gender {
        get {
            return _Gender;
        }
        set {
            _Gender = value;
        }
    }

    public string PhoneNumber {
        get {
            return _PhoneNumber;
        }
        set {
            _PhoneNumber = value;
        }
    }

    public int Age {
        get {
            return _Age;
        }
        set {
            _Age = value;
        }
    }

    public int CardUserInfoId {
        get {
            return _CardUserInfoId;
        }
        set {
            _CardUserInfoId = value;
        }
    }
}
}
