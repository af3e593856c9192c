/*
 * Base for the model classes, giving each instance a selection flag that starts true.
 */
namespace IxmeRen.Lib.NTSRadio.Model
{
    public class ModelBase
    {
        public bool IsSelected { get; set; } = true;
    }
}
