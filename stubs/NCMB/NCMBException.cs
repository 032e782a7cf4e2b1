// Stands in for the NCMB SDK's NCMBException: an error from the cloud. The in-memory cloud
// (see NCMBObject) never fails, so none is raised here.
namespace NCMB
{
    public class NCMBException : System.Exception { }
}
