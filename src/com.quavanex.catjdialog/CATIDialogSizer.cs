/*
 * Contract for anything that reports the CATSize of an object.
 */
namespace com.quavanex.catjdialog
{
	public interface CATIDialogSizer
	{
		CATSize getSize(object obj);
	}
}
