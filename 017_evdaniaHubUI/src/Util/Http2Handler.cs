/*
 * Forces every request sent through this WinHttpHandler to HTTP/2 by overwriting its version
 * before passing it to the base handler.
 */
using System.Net.Http;
using System.Net.Http.Headers;

namespace evdania.Hub.UI.Util;

internal class Http2Handler : WinHttpHandler
{
    protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        request.Version = new Version("2.0");
        return base.SendAsync(request, cancellationToken);
    }
}
