namespace IxmeRen.Lib.DisneyPlus.Helpers;

public static class Selectors
{
    public static readonly Uri SeriesApiUrl = new("https://disney.content.edge.bamgrid.com/svc/content/DmcSeriesBundle/version/5.1/region/US/audience/k-false,l-true/maturity/1899/language/en/encodedSeriesId/");

    public static readonly Uri MovieApiUrl = new("https://disney.content.edge.bamgrid.com/svc/content/DmcVideoBundle/version/5.1/region/US/audience/k-false,l-true/maturity/1899/language/en/encodedFamilyId/");
}
