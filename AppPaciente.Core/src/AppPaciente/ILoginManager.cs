/*
 * Contract for switching to the main page and for logging out.
 */
namespace AppPaciente
{
    public interface ILoginManager
    {
        void ShowMainPage();
        void Logout();
    }
}
