using System;

namespace FOG.Common
{
    public class ApplicationContext
    {
    }
}
