/*
 * Describes one claim: its number, the claim numbers it depends on, its dependency kind, its
 * warning and error flags, its elements, its name and its text.
 */
using System;
using System.Collections.Generic;

namespace EVNELOR.Data.Claims {
    public interface IClaimItem {
        int ClaimNumber { get; }

        List<int> DependClaimNumbers { get; }

        ClaimSequences ClaimSequences { get; set; }

        DependType _DependType { get; set; }

        bool ContainsDependentTextWarning { get; }

        bool ContainsDependentNumbersError { get; set; }

        List<string> ClaimElements { get; set; }

        string Name { get; }

        string Text { get; }
    }

    public enum DependType {
        Independent,
        Single,
        Multiple,
        MultipleMultiple,
        Error,
        NoJudge,
        IndirectMultipleMultiple,
        DependMultipleMultiple,
    }

    /// <summary>
    /// These four values equal those of DependType's first four members, which count from 0 in the
    /// same order, so a cast between the two enums keeps the name.
    /// </summary>
    public enum InheritanceDependType {
        Independent = 0,
        Single = 1,
        Multiple = 2,
        MultipleMultiple = 3,
    }
}
