// Stand-in for ABP's UserFriendlyException: an error whose message is meant for the user.
using System;

namespace Volo.Abp;

public class UserFriendlyException : Exception
{
    public UserFriendlyException(string message) : base(message)
    {
    }
}
