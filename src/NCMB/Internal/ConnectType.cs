/*
 * Names the four HTTP request methods a connection can be made with.
 */
namespace NCMB.Internal
{
	internal enum ConnectType{
		GET,
		POST,
		PUT,
		DELETE
	}
}
