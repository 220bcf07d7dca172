/*
 * Holds a list of compensation rules and derives from them the active rule for a local time,
 * display periods and a user message. The message comes from a pattern whose {dayInfo} and
 * {periods} placeholders are filled from the rules and the weekend flag. With no rules a deny
 * message is used instead, and when personal funds are disallowed the final sentence is cut off.
 */
using telmeRex.MSSQL.Models.NewCompensation;
using telmeRex.MSSQL.Dtos.Restaurants;
using System.Text;
using System.Text.RegularExpressions;
using telmeRex.Utils;

namespace telmeRex.Services.Models.Customer
{
    public class CompensationPeriods
    {
        public static readonly string COMPENSATION_MESSAGE_PATTERN = "Оплата компенсацией доступна{dayInfo} в периоды: {periods}. В остальное время вы можете расплатиться личными средствами";
        public static readonly string COMPENSATION_MESSAGE_BY_NOW_PATTERN = "Сейчас оплата компенсацией недоступна. Она доступна{dayInfo} в периоды: {periods}. Но вы можете расплатиться личными средствами";
        private static readonly string COMPENSATION_DENY_MESSAGE = "Оплата компенсацией недоступна. Но вы можете расплатиться личными средствами";
        public CompensationPeriods(List<Rule> rules)
        {
            Rules = rules;
        }

        public List<Rule> Rules { get; private set; }

        public Rule GetActiveRule(DateTime staffLocalTime)
        {
            // Picks the first rule whose window contains the time of day, start inclusive and end
            // exclusive; rules lacking either bound and windows crossing midnight never match, and
            // null Rules gives null.
            return Rules?.FirstOrDefault(r => r.TimeFrom != null && r.TimeFrom <= staffLocalTime.TimeOfDay &&
                                              r.TimeTo != null && r.TimeTo > staffLocalTime.TimeOfDay);
        }

        public bool TryGetActiveRule(DateTime staffLocalTime, out Rule result)
        {
            result = GetActiveRule(staffLocalTime);
            return result != null;
        }

        public PeriodModel[] TimePeriods => Rules?.Select(r => new PeriodModel(
            from: r.TimeFrom.ToHoursAndMinutes(),
            to: r.TimeTo.ToHoursAndMinutes())).ToArray();

        public string GetMessage(bool chargeOnWeekends, bool isAllowPersonalFunds, string pattern = null)
        {
            return GetMessage(chargeOnWeekends, Rules, isAllowPersonalFunds, pattern);
        }

        /// <summary>
        /// Deletes the last period and everything after it, so "A. B" becomes "A"; text with no
        /// period is returned unchanged.
        /// </summary>
        private static string RemovePersonalFundsMessage(string message)
        {
            return Regex.Replace(message, @"\.([^.]*)$", "");
        }

        public static string GetCompensationDenyMessage(bool isAllowPersonalFunds)
        {
            return !isAllowPersonalFunds ? RemovePersonalFundsMessage(COMPENSATION_DENY_MESSAGE) : COMPENSATION_DENY_MESSAGE;
        }

        protected string GetMessage(bool chargeOnWeekends, IEnumerable<Rule> rules, bool isAllowPersonalFunds, string pattern = null)
        {
            var periods = rules.Select(rule =>
                    $"{rule.TimeFrom.ToHoursAndMinutes()}-{rule.TimeTo.ToHoursAndMinutes()}")
                .ToList();

            // An empty rule list yields the deny message instead of a pattern with no periods.
            if (!periods.Any())
                return GetCompensationDenyMessage(isAllowPersonalFunds);

            var patternToUse = pattern ?? COMPENSATION_MESSAGE_PATTERN;

            var messageBuilder = new StringBuilder(patternToUse);
            // Weekday-only wording is inserted only when weekends are not charged; otherwise the
            // placeholder just disappears.
            messageBuilder.Replace("{dayInfo}", chargeOnWeekends ? "" : " по будням");
            messageBuilder.Replace("{periods}", string.Join(", ", periods));
            return !isAllowPersonalFunds ? RemovePersonalFundsMessage(messageBuilder.ToString()) : messageBuilder.ToString();
        }
    }
}
