using Assets.Source.UI.Base;

namespace Assets.Source.UI.Components
{
    /// <summary>
    /// The panel that offers more coins. The garage opens it when the add-cash pop-up is confirmed;
    /// its close button and the back key hide it.
    /// </summary>
    public class AddCashPanel : BasePanel
    {
    }
}
