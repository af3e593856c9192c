/*
 * User gender, where the default zero value means NotSpecified.
 */
namespace Tidl.Enums;

public enum UserGender
{
    NotSpecified,
    Male,
    Female
}
