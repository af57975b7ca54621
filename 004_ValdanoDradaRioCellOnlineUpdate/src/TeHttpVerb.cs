/*
 * HTTP methods GET, POST, PUT and DELETE as enum values.
 */
namespace Valdano.DradaRio.Cell.OnlineUpdate
{
    public enum TeHttpVerb
    {
        GET,
        POST,
        PUT,
        DELETE
    }
}
