/*
 * Classifies a card number by testing it against an ordered list of card types, each with an
 * optional regex and an optional extra check. GetCardType returns the Id of the first type that
 * accepts the number, or null when none does. The default list holds a BC card type with a
 * digit-sum check and a B2B type that is checked by regex only.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace _obmerix.ApiCalls.Models.BusinessCentral
{
    public class BctCardTypeCheck
    {
        /// <summary>
        /// This function will define which card type is the card we have in hands
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public EBctCardType? GetCardType(string cardNo)
        {
            foreach (var f in CardTypes)
            {
                if (f.IsValidCardType(cardNo)) return f.Id;
            }
            // For a nullable enum, default is null, not the enum's first value.
            return default;
        }
        public List<BctCardType> CardTypes { get; set; } = new()
        {
            new()
            {
                Id = EBctCardType.BC_Card,
                Name = "BC Card",
                Format = "FR1234567895",
                StrRegEx = @"^[A-Za-z]{2}\d{10}$",
                CustomCheck =
                    (cardNo =>
                    {
                        // Example: FR1234567895 skips the two letters and sums 1+2+3+4+5+6+7+8+9+5
                        // = 50, which divides by 10, so the check passes.
                        if (string.IsNullOrEmpty(cardNo) || cardNo.Length != 12) return false;
                        int total = 0;
                        for (int i = 2; i < cardNo.Length; i++)
                        {
                            if (char.IsDigit(cardNo[i]))
                                total += cardNo[i] - '0';
                            else
                                return false;
                        }

                        return total % 10 == 0;
                    })
            },
            new()
            {
                Id = EBctCardType.B2B_Card,
                Name = "B2B Card",
                Format = "[FR123456789E",
                StrRegEx = @"^\[[A-Za-z]{2}\d{9}[Ee]$",
            },
        };
    }

    public class BctCardType
    {
        public EBctCardType Id { get; set; }
        public string Name { get; set; } = "FR B2B Card";
        public string Format { get; set; } = "FR1234567895";
        public string StrRegEx { get; set; } = @"^[A-Za-z]{2}\d{10}$";
        public Func<string, bool> CustomCheck { get; set; }
        public bool IsValidCardType(string cardNo)
        {
            var ret = true;
            if (string.IsNullOrEmpty(cardNo)) return false;
            // Both tests must pass, because the regex result and the custom check are combined
            // with AND. An empty pattern or a null check is skipped and counts as a pass.
            if (!string.IsNullOrEmpty(StrRegEx))
            {
                // A new Regex is built on every call; the pattern itself already accepts letters
                // in either case.
                Regex regex = new Regex(StrRegEx);
                ret &= regex.Match(cardNo).Success;
            }

            if (CustomCheck != null) ret &= CustomCheck(cardNo);
            return ret;
        }
    }
}
