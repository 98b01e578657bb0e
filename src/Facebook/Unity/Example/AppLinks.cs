/*
 * A menu page whose GetGui draws nothing, so the page stays blank.
 */
namespace Facebook.Unity.Example
{
    internal class AppLinks : MenuBase
    {
        protected override void GetGui()
        {
        }
    }
}
