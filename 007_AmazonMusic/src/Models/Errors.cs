/*
 * An empty type; any members in the JSON mapped to it are dropped under Newtonsoft's default
 * settings.
 */
namespace AmazonMusic.Models
{
    public class Errors
    {
    }
}
