/*
 * Client contract: EndPoint plus a credentialed request returning a bool and response text.
 */
namespace Valdano.DradaRio.Cell.OnlineUpdate
{
    public interface TiRestClient
    {
        string EndPoint { get; set; }

        bool MakeRequest(string userName, string password, out string strResponseValue);
    }
}
