/*
 * Compile-time integer limits on how many requests may run in parallel: general and transfer
 * defaults, then a ceiling for each named service.
 */
namespace IxmeRen.Shared.Tasks.Constants
{
    public class QueueConstants
    {
        public const int MinimalParallelRequests = 10;
        public const int StandartParallelRequests = 50;
        public const int MinimalTransferParallelRequests = 5;
        public const int StandartTransferParallelRequests = 15;

        /// <summary>
        /// Being const, these values are copied into calling assemblies at compile time, so a
        /// change only takes effect once callers are rebuilt.
        /// </summary>
        public const int AmazonMaxParallelRequests = 30;
        public const int AppleMaxParallelRequests = 75;
        public const int DeezerMaxParallelRequests = 20;
        public const int SpotifyMaxParallelRequests = 20;
        public const int YandexMusicMaxParallelRequests = 50;
        public const int YoutubeMusicMaxParallelRequests = 20;
        public const int PandoraMaxParallelRequests = 20;
    }
}
