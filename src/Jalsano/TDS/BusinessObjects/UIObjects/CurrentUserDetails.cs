using System;
using System.Web;
using System.Web.SessionState;

namespace Jalsano.TDS.BusinessObjects.UIObjects
{
    /// <summary>The details of the user signed in to a session.</summary>
    public class CurrentUserDetails
    {
        /// <exception cref="InvalidOperationException">The session holds no signed-in user.</exception>
        public CurrentUserDetails(HttpSessionState session, HttpApplicationState application)
        {
            // The as cast gives null when the entry is missing or of another type. The check below
            // turns that, or a missing service or user, into the exception.
            SessionHelper helper = session[SessionHelper.SessionKey] as SessionHelper;
            if (helper == null || helper.AuthenticationService == null || helper.AuthenticationService.AuthenticatedUser == null)
                throw new InvalidOperationException("No user is signed in to this session.");
        }
    }
}
