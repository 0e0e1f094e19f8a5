/*
 * Contract for scoring how far apart two strings are, as a float.
 */
using System;
using GALNOTO.Config;

namespace EVNELOR.Action.SpellCheck {
    public interface IStringDistance {
        float GetDistance(string s1, string s2);
    }
}
