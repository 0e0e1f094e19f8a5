/*
 * Plain value carrier that pairs an identifier string with a version string.
 */
using System;

namespace EVNELOR.Activation.Data
{
    public struct Inquiry
    {
        public string EvnelorId;
        public string Version;
    }
}
