/// <summary>
/// Marks the page that serves the signed-in user (the master page).
/// </summary>
public interface ICurrentUser
{
}
