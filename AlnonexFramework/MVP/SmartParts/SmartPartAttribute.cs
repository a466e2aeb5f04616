using System;

namespace Alnonex.Framework.MVP.SmartParts
{
    /// <summary>Marks a view (form or control) that the container creates and builds up.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class SmartPartAttribute : Attribute
    {
    }

    /// <summary>Controller of the login views (FormLogin, ReFormLogin); each view gets a new one.</summary>
    public class LoginController : Controller
    {
    }
}
