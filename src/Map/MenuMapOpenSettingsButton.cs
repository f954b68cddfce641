/*
 * Settings open button that tells the map scene controller to open settings.
 */
namespace Map
{
    public class MenuMapOpenSettingsButton : AbstractButton
    {
        protected override void ButtonAction()
        {
            MenuMapController.Instance.OpenSettings();
        }
    }
}
