// Stand-in for the "MediaBrowser.Model" package (no registry here serves it): a server's user.
namespace MediaBrowser.Model.Dto
{
    public class UserDto
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
