using System.Collections.Generic;
namespace NCMB
{
	/// <summary>
	/// Callback method that is called when save method is executed.
	/// If exceptions occur, the Callback method is called with NCMBException.
	/// </summary>
	public delegate void NCMBCallback(NCMBException error);
	/// <summary>
	/// Callback method that is called when count method is executed.
	/// If data is successfully acquired, the count method is called as 
	/// count class (object), if the acquisition fails, the count method
	/// is called as NCMBException(error).
	/// </summary>
	public delegate void NCMBCountCallback(int count, NCMBException error);
	/// <summary>
	/// Script execute callback.
	/// </summary>
	public delegate void NCMBExecuteScriptCallback(byte[] data, NCMBException error);
	/// <summary>
	/// Get callback.
	/// </summary>
	public delegate void NCMBGetCallback<T>(T obj, NCMBException error);
	/// <summary>
	/// Get file callback.
	/// </summary>
	public delegate void NCMBGetFileCallback(byte[] data, NCMBException error);
	/// <summary>
	/// Callback method that is called when findAsync method is executed.
	/// If data is successfully acquired, List class(object) is stored 
	/// in the argument,if the acquisition fails, NCMBException
	/// (error class) is stored the argument.
	/// </summary>
	public delegate void NCMBQueryCallback<T>(List<T> objects, NCMBException error);
}
