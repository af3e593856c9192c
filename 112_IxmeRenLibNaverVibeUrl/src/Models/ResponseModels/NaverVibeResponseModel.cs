namespace IxmeRen.Lib.NaverVibe.Models.ResponseModels
{
    /// <summary>
    /// The envelope of VIBE's API answers: {"response": {"result": {...}}}.
    /// </summary>
    public class NaverVibeResponseModel<T>
    {
        public NaverVibeResponse<T> Response { get; set; } = null!;
    }

    public class NaverVibeResponse<T>
    {
        public T? Result { get; set; }
    }
}
