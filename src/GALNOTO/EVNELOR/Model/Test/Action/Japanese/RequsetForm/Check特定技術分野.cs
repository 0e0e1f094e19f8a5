/*
 * Declares an empty static class with no members.
 */
using GALNOTO.EVNELOR.Model.Data;
using System;
using EVNELOR.Data;

namespace GALNOTO.EVNELOR.Model.Test.Action.Japanese.RequsetForm {
    public static class Check特定技術分野 {
    }
}
