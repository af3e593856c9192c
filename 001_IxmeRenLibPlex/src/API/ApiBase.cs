/*
 * Base for API classes: keeps the shared UserContainer and gives subclasses its user, selected
 * managed account and selected server.
 */
using IxmeRen.Lib.Plex.Helper;
using IxmeRen.Lib.Plex.Models.ResourceModels;
using IxmeRen.Lib.Plex.Models.UserModels;

namespace IxmeRen.Lib.Plex.API;

public class ApiBase
{
    private readonly UserContainer _container;
    
    /// <summary>
    /// Each property reads the container on every access.
    /// </summary>
    protected User CurrentUser => _container.User;

    protected ManagedAccount CurrentManagedAccount => _container.SelectedManagedAccount;

    protected Resources CurrentServer => _container.SelectedServer;
    
    public ApiBase(UserContainer container)
    {
        _container = container;
    }
}
