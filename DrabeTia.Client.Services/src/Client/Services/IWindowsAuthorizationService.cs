/*
 * Answers whether the user is a local Windows administrator.
 */
namespace DrabeTia.Client.Services
{
    public interface IWindowsAuthorizationService
    {
        bool IsUserALocalAdmin();
    }
}
