using LANREVAN.ModularSetup;

namespace LANREVAN.UI
{
	/// <summary>
	/// Concrete runtime set reference closing the generic base over goal element types.
	/// </summary>
	public class UIMenuGoalElementRuntimeSetReference : RuntimeSetReference<UIMenuGoalElement, UIMenuGoalElementVariable, UIMenuGoalElementRuntimeSet>
	{
	}
}
