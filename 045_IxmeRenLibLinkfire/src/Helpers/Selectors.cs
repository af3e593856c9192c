namespace IxmeRen.Lib.Linkfire.Helpers;

/// <summary>
/// XPath selectors for the landing page. Each compares an attribute to an exact value, so an
/// element whose class list holds other classes besides cover__artwork-img does not match Image.
/// </summary>
public static class Selectors
{
    /// <summary>
    /// Заголовок трека
    /// </summary>
    public const string Title = "//h1[@data-test=\"layout-header-title\"]";
    
    /// <summary>
    /// Изображение музыкального сервиса с названием и ссылкой
    /// </summary>
    public const string ServiceLink = "//img[@data-test=\"music-service-item-image\"]";
    
    /// <summary>
    /// Обложка трека
    /// </summary>
    public const string Image = "//img[@class=\"cover__artwork-img\"]";

    /// <summary>
    /// Скрипт с данными трекинга в формате JSON
    /// </summary>
    public const string ScriptTitle = "//script[@id=\"linkfire-tracking-data\"]";
}
