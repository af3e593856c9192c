/*
 * Maps the account's XML with XmlSerializer: the root's accountid attribute and a User element
 * with name and email attributes. Without that element, User stays null.
 */
using System.Xml.Serialization;

namespace IxmeRen.Lib.LiveOne.Model.ResponseModels;

/// <summary>
/// The signed-in account as "/wsv1/userpolicy" gives it.
/// </summary>
[XmlRoot(ElementName = "UserPolicy")]
public class UserPolicyResponse
{
    [XmlAttribute(AttributeName = "accountid")]
    public string UserAccountId { get; set; }

    [XmlElement(ElementName = "User")]
    public UserPolicyUser User { get; set; }
}

public class UserPolicyUser
{
    [XmlAttribute(AttributeName = "name")]
    public string Name { get; set; }

    [XmlAttribute(AttributeName = "email")]
    public string Email { get; set; }
}
