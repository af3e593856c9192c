/*
 * Base type that gives collection items a shared string Id.
 */
namespace IxmeRen.Lib.iHeartRadio.Model.Responce.Collection.Base
{
    public class MusicItemDataBase
    {
        public string Id { get; set; }
    }
}
