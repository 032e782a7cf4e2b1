/*
 * An operation on one object field that is encoded, merged with an earlier operation, and applied
 * to a field's old value.
 */
namespace NCMB.Internal
{
	internal interface INCMBFieldOperation
	{
		object Encode();
		INCMBFieldOperation MergeWithPrevious(INCMBFieldOperation previous);
		object Apply(object oldValue, NCMBObject obj, string key);
	}
}
