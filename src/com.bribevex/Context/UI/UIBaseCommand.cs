/*
 * Abstract base for the UI commands with no members of its own. The UIModel and UISignalManager
 * that subclasses use come through CommandBase.
 */
namespace com.bribevex.Context.UI
{
	using com.bribevex.Common;
	
	public abstract class UIBaseCommand : CommandBase
	{
	}

}
