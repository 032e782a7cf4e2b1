/*
 * Delegates for HTTP results: a status code, a text or byte response, and an exception.
 */
namespace NCMB
{
	internal delegate void HttpClientCallback(int statusCode, string responseData, NCMBException e);
	internal delegate void HttpClientFileDataCallback(int statusCode, byte[] responseData, NCMBException e);
}
