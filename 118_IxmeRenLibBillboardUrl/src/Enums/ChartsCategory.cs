/*
 * Ten chart categories, numbered from zero in declaration order: TopCharts is 0 and Web is 9.
 */
namespace IxmeRen.Lib.BillboardUrl.Enums
{
    public enum ChartsCategory
    {
        TopCharts,
        BillBoard200,
        GreatestOfAllTime,
        HitsOfTheWorld,
        Rock,
        Pop,
        Electronic,
        Country,
        SongsOfTheSummer,
        Web
    }
}
