using telmeRex.MSSQL.Models;// Client
using telmeRex.Services.Models.Payments;// SumDecompositionExtraData
using telmeRex.Utils;// PaymentOpportunityType
using System;
using System.Collections.Generic;
using System.Linq;
using BindingCard = telmeRex.MSSQL.Models.BindingCard;

namespace telmeRex.Services.Models.Staff
{
    public class StaffPeriodData
    {
        /// <param name="rule">правило начисления компенсации и расчета лимита</param>
        /// <param name="bindingStaffCard">привязанная карта сотрудника</param>
        /// <param name="accumulatedCompensationOnBegin">текущий накопительный баланс*</param>
        /// <param name="haveAlfaDebt">признак высокобезопасыности по лёгкому вопросу "есть ли задолженность?"</param>
        public StaffPeriodData(RuleSettingsForDatePeriod rule, BindingCard bindingStaffCard, decimal accumulatedCompensationOnBegin, bool haveAlfaDebt, CompensationData compensationData, Client client)
        {
            _rule = rule;
            _bindingCardStaff = bindingStaffCard;
            Compensation = compensationData.Amount;
            AccumulatedSumOnStart = accumulatedCompensationOnBegin;

            CompensationData = compensationData;

            AccumulatedSumBalance = AccumulatedSumOnStart;

            HaveAlfaDebt = haveAlfaDebt;

            Client = client;

        }

        #region Приватные свойства
        private readonly RuleSettingsForDatePeriod _rule;
        // карта для сотрудника (должна быть для ФИЗИКА)
        private readonly BindingCard _bindingCardStaff;

        /// <summary>
        /// суммарная компенсация на начало периода
        /// </summary>
        private decimal Compensation { get; }
        private decimal AccumulatedSumOnStart { get; } = 0;

        #endregion

        /// <summary>
        /// накопительнгый баланс на конец периода сотрудника
        /// </summary>
        public decimal AccumulatedSumOnEnd { get; set; } = 0;

        /// <summary>
        /// баланс на начало периода сотрудника
        /// </summary>
        private LimitData Limit { get; set; }

        /// <summary>
        /// баланс на начало периода сотрудника (остаток с учётом ограничений на продукты)
        /// </summary>
        private decimal PersonalBalance { get; set; }

        // Офлайн списания на конец периода
        public decimal PendingWriteOffSum { get; set; } = 0;

        public CompensationData CompensationData { get; private set; } = null;

        /// <summary>
        /// баланс накопительного счета на конец периода сотрудника
        /// </summary>
        public decimal AccumulatedSumBalance { get; private set; } = 0;

        /// <summary>
        /// Признак высокобезопасыности по лёгкому вопросу "есть ли задолженность?"
        /// </summary>
        private bool HaveAlfaDebt { get; set; } = false;

        private Client Client { get; set; }

        /// <summary>
        /// Установить лимит в зависимости от суммы действующих транзакций
        /// </summary>
        /// <param name="trSumLimitPeriod">сумма действующих транзакций за период (текущие)</param>
        /// <param name="orderCommittedSumLimitPeriod">сумма заказов на которые были списания за период</param>
        /// <param name="offlineLimitPeriod">офлайн списания за период</param>
        /// <param name="newOrderPreCommittedLimitPeriodList">сумма предварительных заказов на которые не было списаний</param>
        public void SetLimit(
            decimal trSumLimitPeriod,
            decimal orderCommittedSumLimitPeriod,
            decimal offlineLimitPeriod,
            List<SumDecompositionExtraData> newOrderPreCommittedLimitPeriodList)
        {
            // LimitData keeps its own running totals. SetLimit must be called before
            // DeductOrderFromBalance with checkLimit set, or Limit is null.
            Limit = new LimitData(
                _bindingCardStaff,
                _rule,
                trSumLimitPeriod,
                orderCommittedSumLimitPeriod,
                offlineLimitPeriod,
                newOrderPreCommittedLimitPeriodList,
                Compensation,
                AccumulatedSumOnStart
                );
            // The offline write-off sum is also exposed here so that callers can report it.
            PendingWriteOffSum = offlineLimitPeriod;
        }

        /// <summary>
        /// Установить персональный баланс в зависимости от суммы действующих транзакций
        /// </summary>
        /// <param name="trPurseSumLimitPeriod">сумма действующих транзакций за период (текущие)</param>
        /// <param name="orderWithoutTrPurseSumLimitPeriod">сумма заказов на которые не было списаний за период</param>
        /// <param name="newOrderPreCommittedPurseSumLimitPeriodList">сумма предварительных заказов на которые не было списаний</param>
        public void SetPersonalBalance(
            decimal trPurseSumLimitPeriod,
            decimal orderWithoutTrPurseSumLimitPeriod,
            List<SumDecompositionExtraData> newOrderPreCommittedPurseSumLimitPeriodList
            )
        {
            // The personal balance exists only for an individual payer with a set limit and a
            // bound card. Otherwise it is 0, so orders at restricted restaurants or with
            // restricted products fail the limit check.
            if (_rule.IsFizik && _rule.FizikLimit.HasValue && _bindingCardStaff != null)
                PersonalBalance = _rule.FizikLimit.Value
                        - trPurseSumLimitPeriod// сумма заказов на которые были списания за период (с учетом лимита на продукты)
                        - orderWithoutTrPurseSumLimitPeriod // сумма предварительных заказов на которые не было списаний (с учетом лимита на продукты)
                        - newOrderPreCommittedPurseSumLimitPeriodList.Sum(p => p.Surcharge); // сумма предварительных НОВЫХ заказов на которые не было списаний (надбавка без учета компенсации)
            else
                PersonalBalance = 0;
        }

        /// <summary>
        /// Списание с баланса сотрудника переборочной машиной
        /// </summary>
        /// <param name="sum">сумма к списанию</param>
        /// <param name="isDayOff">текущий день является выходным днём для сотрудника</param>
        /// <param name="haveAlfaDebt">признак высокобезопасыности по лёгкому вопросу "есть ли задолженность?"</param>
        /// <param name="checkLimit">проверять лимит</param>
        /// <param name="isRestaurantAllowed">разрешено ли списания в текущем ресторане</param>
        /// <param name="isAllowProduct">разрешены ли продукты</param>
        public SumDecompositionExtraData DeductOrderFromBalance(
            DateTime orderDateTimeUtc,
            decimal sum,
            bool isDayOff,
            bool haveAlfaDebt, // true - надо spHaveAlfaDebt, false  - не надо
            bool checkLimit = true,
            bool isRestaurantAllowed = true,
            bool isAllowProduct = true)
        {
            // The out flag says whether the rule has a time window at all. The return value says
            // whether the order time falls inside it, and with no window that value is true.
            var isCompensationTimeLimitedRestriction = IsOrderTimeInCompensationTimeLimit(orderDateTimeUtc, out var compensationTimeLimited);
            var withCompensation = IsDayWithoutCompensation(isDayOff);

            // если есть хоть одно -- OrderTimeInCompensationTimeLimited выполним 1 раз, при условии, что правило подразумевает ограничения
            if (!withCompensation && compensationTimeLimited)
                withCompensation = !isCompensationTimeLimitedRestriction;

            var isMaxBalanceTimeLimitedRestriction = IsOrderTimeInMaxBalanceTimeLimit(orderDateTimeUtc, out var maxBalanceTimeLimited);
            var withMaxBalance = IsDayWithoutMaxBalance(isDayOff);

            // если есть хоть одно -- OrderTimeInCompensationTimeLimited выполним 1 раз, при условии, что правило подразумевает ограничения
            if (!withMaxBalance && maxBalanceTimeLimited)
                withMaxBalance = !isMaxBalanceTimeLimitedRestriction;

            // Both flags are negated here because DeductFromBalance expects "allowed" flags, while
            // the variables above hold restrictions.
            var sumDecompositionExtraData = DeductFromBalance(!withCompensation, !withMaxBalance, sum, checkLimit, isRestaurantAllowed, isAllowProduct, orderDateTimeUtc);
            // The date fields use the server's local time zone, not the client's time zone.
            sumDecompositionExtraData.Date = orderDateTimeUtc.ToLocalTime();
            sumDecompositionExtraData.DayOfWeek = Convertion.GetRussianDayOfWeek(orderDateTimeUtc.ToLocalTime().Date.DayOfWeek);
            sumDecompositionExtraData.ShortDate = orderDateTimeUtc.ToLocalTime().Date.ToString("dd.MM");

            //если все в порядке, указываем какие есть выходы дальше:
            sumDecompositionExtraData.PaymentOpportunityType = CheckPaymentOpportunity(sumDecompositionExtraData.ExceedingLimit, sumDecompositionExtraData.Surcharge > 0);

            // An employee may become an individual payer either through the client setting or
            // through the rule. A null Client counts as not allowed.
            sumDecompositionExtraData.StaffAllowToBeFizik = Client?.IsFizikAllow == true || (_rule.IsAllowToBeFizik == true);
            sumDecompositionExtraData.StaffIsFizik = _rule.IsFizik;
            sumDecompositionExtraData.HaveCurrentBindingCard = _bindingCardStaff?.Id != null;

            sumDecompositionExtraData.RestrictionCompensation = withCompensation;
            sumDecompositionExtraData.RestrictionMaxBalance = withMaxBalance;

            // The haveAlfaDebt parameter is what gets reported. The debt flag stored in the
            // constructor is what drives CheckPaymentOpportunity, and the two can differ.
            sumDecompositionExtraData.HaveAlfaDebt = haveAlfaDebt;

            return sumDecompositionExtraData;
        }

        /// <summary>
        /// Списание с баланса сотрудника переборочной машиной
        /// </summary>
        /// <param name="withCompensation">списывать с компенсации</param>
        /// <param name="withMaxBalance">списываать с баланса</param>
        /// <param name="sum">сумма к списанию</param>
        /// <param name="checkLimit">делать ли ограничение</param>
        /// <param name="isRestaurantAllowed">разрешён ли ресторан, в котором сделан заказ, работать в этом периоде для данной компенсации</param>
        /// <param name="isAllowProduct">разрешены ли продукты</param>
        private SumDecompositionExtraData DeductFromBalance(bool withCompensation, bool withMaxBalance, decimal sum, bool checkLimit, bool isRestaurantAllowed, bool isAllowProduct, DateTime orderDateTimeUtc)
        {
            decimal limit = 0;
            // Накопительная компенсация
            var trAccountPaySum = (!withCompensation ? 0M : CompensationData.GetBalance(orderDateTimeUtc)) + AccumulatedSumBalance;

            if (checkLimit)
            {
                // This value is always overwritten by one of the two branches below, so both of
                // them decide the final limit.
                limit = isRestaurantAllowed && isAllowProduct ? Limit.GetLimit(!withMaxBalance, !withCompensation) : PersonalBalance;

                // Режим мультиправил
                if (_rule.IsMultiCompensation)
                {
                    // In multi-rule mode the limit is the compensation plus savings available at
                    // this order time, plus the personal balance. A restaurant or product that is
                    // not allowed leaves only the personal balance.
                    limit = (isRestaurantAllowed && isAllowProduct ? trAccountPaySum : 0) + PersonalBalance;
                }
                else
                {
                    limit = isRestaurantAllowed && isAllowProduct ? Limit.GetLimit(!withMaxBalance, !withCompensation) : PersonalBalance;
                }
            }
            // When checkLimit is false the limit stays at 0. In that case StartedBalance and
            // FreeLimit are reported as 0, and after the next subtraction FreeLimit becomes
            // negative.
            var startedBalance = limit;

            // When the limit is exceeded the method returns before anything is deducted. The
            // limit, the compensation and the savings balance all stay untouched.
            if (sum > limit && checkLimit)
            {
                return new SumDecompositionExtraData
                {
                    StartedBalanceCompensation = trAccountPaySum,
                    StartedBalance = startedBalance,
                    FreeLimit = limit,
                    Sum = sum,
                    ExceedingLimit = true
                };
            }

            // The order is recorded in LimitData only after the limit check passes, so a later
            // GetLimit call for the same period sees a smaller limit.
            if (checkLimit)
                Limit.Deduct(!withMaxBalance, !withCompensation, sum);

            limit -= sum;
            var tmpSum = sum;

            decimal sumCompensation = 0;
            decimal sumAccumulatedCompensation = 0;
            decimal sumSurcharge = 0;
            // Проведение платежа с накопительного счета

            var compensationOnBegin = CompensationData.GetBalance(orderDateTimeUtc);
            // Compensation is used before the savings balance. Swapping these two steps would
            // change how every order is split between the buckets.
            if (withCompensation && compensationOnBegin > 0)
            {
                // CompensationData.Substract clamps its own balance at zero, but the local copy
                // goes negative on purpose so that the overflow can be read off as the remainder.
                CompensationData.Substract(tmpSum, orderDateTimeUtc);
                compensationOnBegin -= tmpSum;

                if (compensationOnBegin < 0)
                {
                    // When the compensation bucket runs out, the unpaid remainder carries on to
                    // the savings balance. Example: sum 500 with 300 of compensation leaves tmpSum
                    // 200.
                    tmpSum = -compensationOnBegin;
                }
                else
                {
                    tmpSum = 0;
                }
                sumCompensation = sum - tmpSum;
            }

            // Проведение платежа с текущего счета
            if (tmpSum > 0 && AccumulatedSumBalance > 0)
            {
                // The savings balance may go negative here for a moment. It is set back to zero at
                // once, and the unpaid part is carried on to the surcharge.
                AccumulatedSumBalance -= tmpSum;

                if (AccumulatedSumBalance < 0)
                {
                    tmpSum = -AccumulatedSumBalance;
                    AccumulatedSumBalance = 0;
                }
                else
                {
                    tmpSum = 0;

                }
                // This is the share covered by savings, which is the part of the sum not covered
                // by compensation or left unpaid. Example: sum 500, 300 from compensation and 150
                // still unpaid gives 50.
                sumAccumulatedCompensation = sum - sumCompensation - tmpSum;
            }

            if (tmpSum > 0)
            {
                // Whatever neither bucket covered is the employee's own money. With checkLimit set
                // to false this can be the whole sum.
                sumSurcharge = tmpSum;
            }

            return new SumDecompositionExtraData
            {
                StartedBalanceCompensation = trAccountPaySum,
                StartedBalance = startedBalance,
                Compensation = sumCompensation + sumAccumulatedCompensation,
                FreeBalance = CompensationData.GetBalance(orderDateTimeUtc) + AccumulatedSumBalance,
                FreeCompensation = CompensationData.GetBalance(orderDateTimeUtc),
                Sum = sum,
                Surcharge = sumSurcharge,
                FreeLimit = limit,
                ExceedingLimit = false
            };
        }
        public void DeductFromBalance(IEnumerable<Transaction> trList)
        {
            // This subtracts already committed transactions from the compensation balances.
            // Calling it twice with the same list counts them twice.
            CompensationData.SetBalance(trList);
        }

        /// <summary>
        /// проверка. попадает ли время заказа в ограничения
        /// </summary>
        private bool IsOrderTimeInCompensationTimeLimit(DateTime orderTimeUtc, out bool isTimeLimitedCompensation)
        {
            if (_rule.IsMultiCompensation)
            {
                isTimeLimitedCompensation = true;
                // In multi-rule mode the order is treated as time-limited in every case. It counts
                // as in range when any multi-rule window covers the order's UTC time of day.
                return CompensationData.MultiRules.Any(r => r.InAnyTimeLimit(orderTimeUtc));
            }

            // A null result means the rule has no compensation window, and that is treated as
            // being in range.
            return CheckOrderTimeBetweenCompensationTimeLimit(orderTimeUtc.ToLocalTime().TimeOfDay, _rule.MapToStaff(), out isTimeLimitedCompensation) ?? true;
        }

        /// <summary>
        /// проверка на выходной день лимита Compensation
        /// </summary>
        /// <param name="isDayOff">признак выходного дня</param>
        private bool IsDayWithoutCompensation(bool isDayOff) => isDayOff && (!_rule.CompensationOnWeekends || (_rule.IsCompensationAccumulated && _rule.ChargeRuleId == 0));

        /// <summary>
        /// Проверка. Попадает ли время заказа в MaxBalance
        /// </summary>
        private bool IsOrderTimeInMaxBalanceTimeLimit(DateTime orderTimeUtc, out bool isTimeLimitedMaxBalance)
        {
            if (_rule.IsMultiCompensation)
            {
                isTimeLimitedMaxBalance = true;
                return CompensationData.MultiRules.Any(r => r.InAnyTimeLimit(orderTimeUtc));
            }
            return CheckOrderTimeBetweenMaxBalanceTimeLimit(orderTimeUtc.ToLocalTime().TimeOfDay, _rule.MapToStaff(), out isTimeLimitedMaxBalance) ?? true;
        }

        /// <summary>
        /// проверка на выходной день лимита MaxBalance
        /// </summary>
        /// <param name="isDayOff">признак выходного дня</param>
        private bool IsDayWithoutMaxBalance(bool isDayOff) => isDayOff && !_rule.ChargeOnWeekends;

        /// <summary>
        /// Формирует информацию о выходе дальше
        /// </summary>
        /// <param name="exceedingLimit">превышение лимита</param>
        /// <param name="haveSurcharge">наличие переплаты (по накоплению/ЗП-доплате)</param>        
        private PaymentOpportunityType CheckPaymentOpportunity(bool exceedingLimit, bool haveSurcharge)
        {
            ///есть 3 причины превышения лимита. 
            ///Для физика, если он неалфа (а значит без карты не может его превысить и для компенсата аналогично)
            ///есть доплата. вопрос: дает ли это право доплатить?
            ///доплаты не должно быть. вопрос: дает ли это право доплатить?
            if (exceedingLimit)///если мы его превысили, то
            {
                //сценарий, когда можно превысить
                //ГБ1 - заказ не физика, но сотрудник выбран может быть физиком - тут можно решить проблему переводом уже выбранного сотрудника на компенсат
                //ГБ2 - заказ физика, но карты нет, а сотрудник выбран может быть физиком - тут можно решить проблему созданием карты
                //ГБ3 - заказ физика, карта есть, но превысили ПЕТОН


                if ((!_rule.IsFizik && _bindingCardStaff == null) && (Client?.IsFizikAllow == true || _rule.IsAllowToBeFizik == true))
                    return PaymentOpportunityType.NeedTransferToCompensatOrder;//ГБ1
                else if (_rule.IsFizik)
                {
                    if (HaveAlfaDebt)
                        return PaymentOpportunityType.NeedPay;//ГБ4
                    else if (_bindingCardStaff?.Id != null)
                        return PaymentOpportunityType.NeedAddSum;//ГБ3
                    else
                        return PaymentOpportunityType.NeedAddCard;//ГБ2
                }
                return PaymentOpportunityType.HaveNotMoneyInWallet;
            }
            else//если нет превышения, то
            if (_rule.IsFizik && haveSurcharge)//по идее для компенсата не может быть доплаты
            {
                //сценарий, который можно решить
                //ГБ4 - были прописаны карты и есть доплата - просто пишем, что можно погасить сумму переплату

                //куда девается сценарий
                //ГБ2 - был физик, карты нет - ну тут нужно объсяснить, что при необходимости можно будет сделать доплату
                if (HaveAlfaDebt)
                    return PaymentOpportunityType.NeedPay;//ГБ4
                // An individual payer with a surcharge but no card is offered a move to a
                // compensation order.
                if (_bindingCardStaff == null)
                {
                    return PaymentOpportunityType.NeedTransferToCompensatOrder;//ГБ2
                }
            }
            return PaymentOpportunityType.Default;
        }

        /// <summary>
        /// Начислять ли компенсацию в конце периода
        /// </summary>
        /// <param name="endDateIsDayOff">конечная дата праздник</param>
        public bool AccumulateCompensationOnEnd(bool endDateIsDayOff)
        {
            // Накопительный лимит способен начислять инкрементально
            if (_rule.CompensationRuleId != 0)
                return true;

            return !IsDayWithoutCompensation(endDateIsDayOff);
        }

        #region GetTimeLimit

        /// <summary>
        /// диапазон, в который начисляется компенсация
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?> GetCompensationTimeLimit(MSSQL.Models.Staff staff, out bool isTimeLimitedCompensation)
        {
            if (staff == null)
                throw new ArgumentNullException(nameof(staff));

            isTimeLimitedCompensation = staff.CompensationTimeStart != null && staff.CompensationTimeEnd != null;

            return new Tuple<TimeSpan?, TimeSpan?>(staff.CompensationTimeStart, staff.CompensationTimeEnd);
        }

        /// <summary>
        /// Определения попадания заказа в временной диапазон для начисления компенсации
        /// </summary>
        /// <param name="timeOrderLocal">локальное время заказа</param>
        /// <param name="staff">сотрудник</param>
        /// <param name="isTimeLimitedCompensation">есть ли мин/макс компенсации</param>
        private static bool? CheckOrderTimeBetweenCompensationTimeLimit(TimeSpan timeOrderLocal, MSSQL.Models.Staff staff, out bool isTimeLimitedCompensation)
        {
            var (start, end) = GetCompensationTimeLimit(staff, out isTimeLimitedCompensation);

            if (!isTimeLimitedCompensation)
                return null;

            // A start later than the end means the window crosses midnight. For example,
            // 22:00–02:00 accepts 23:30 and 01:00.
            if (start > end)
            {
                if (start <= timeOrderLocal && timeOrderLocal < TimeSpan.FromDays(1)
                    || TimeSpan.Zero <= timeOrderLocal && timeOrderLocal <= end)
                    return true;
            }
            else if (start <= timeOrderLocal && timeOrderLocal <= end)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// диапазон, в который HГРАНИЧИВАЕТСЯ компенсация
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?> GetMaxBalanceTimeLimit(MSSQL.Models.Staff staff, out bool isTimeLimitedMaxBalance)
        {
            if (staff == null)
                throw new ArgumentNullException(nameof(staff));

            // Limits are kept as minutes from midnight, and 0 means not set. A window counts as
            // set when either end is above 0.
            isTimeLimitedMaxBalance = staff.TimeLimitFrom > 0 || staff.TimeLimitTo > 0;

            TimeSpan? start = null;
            TimeSpan? end = null;
            // A start of 0 is used as midnight only when an end is set. With only a start set, end
            // stays null, so every comparison is false and the check returns false.
            if (staff.TimeLimitFrom > 0 || (staff.TimeLimitFrom == 0 && staff.TimeLimitTo > 0))
                start = TimeSpan.FromMinutes(staff.TimeLimitFrom);
            if (staff.TimeLimitTo > 0)
                end = TimeSpan.FromMinutes(staff.TimeLimitTo);
            return new Tuple<TimeSpan?, TimeSpan?>(start, end);
        }

        /// <summary>
        /// Определения попадания заказа в временной диапазон ограничения компенсации
        /// </summary>
        /// <param name="timeOrderLocal">локальное время заказа</param>
        /// <param name="staff">сотрудник</param>
        /// <param name="isTimeLimitedMaxBalance">есть ли мин/макс ограничение</param>
        private static bool? CheckOrderTimeBetweenMaxBalanceTimeLimit(TimeSpan timeOrderLocal, MSSQL.Models.Staff staff, out bool isTimeLimitedMaxBalance)
        {
            var (start, end) = GetMaxBalanceTimeLimit(staff, out isTimeLimitedMaxBalance);

            if (!isTimeLimitedMaxBalance)
                return null;

            if (start > end)
            {
                if (start <= timeOrderLocal && timeOrderLocal < TimeSpan.FromDays(1)
                    || TimeSpan.Zero <= timeOrderLocal && timeOrderLocal <= end)
                    return true;
            }
            else if (start <= timeOrderLocal && timeOrderLocal <= end)
            {
                return true;
            }

            return false;
        }
        #endregion
    }

    public class CompensationMultiRule
    {
        /// <summary>
        /// кортеж временных интервралов мультиправила компенсации (но не храним даты!)
        /// </summary>
        public List<(TimeSpan from, TimeSpan to)> TimeLimits { get; set; } = new List<(TimeSpan from, TimeSpan to)>();

        /// <summary>
        /// Инициализация мультиправил
        /// </summary>
        /// <param name="multiRule">Компенсация мультиправила</param>
        /// <param name="timeZone">Часовой пояс</param>
        public CompensationMultiRule(MSSQL.Models.NewCompensation.Rule multiRule, int timeZone)
        {
            // A rule without times keeps Amount and Balance at 0 and has no intervals, so it never
            // matches an order time.
            if (multiRule.TimeFrom == null || multiRule.TimeTo == null)
                return;

            // Rule times are shifted from local time to UTC by timeZone hours and wrapped into the
            // 0–24h range, so a time earlier than the offset falls on the evening before.
            var shift = TimeSpan.FromDays(1) - TimeSpan.FromHours(timeZone);
            var from = TimeSpan.FromTicks(((TimeSpan)multiRule.TimeFrom).Add(shift).Ticks % TimeSpan.TicksPerDay);
            var to = TimeSpan.FromTicks(((TimeSpan)multiRule.TimeTo).Add(shift).Ticks % TimeSpan.TicksPerDay);

            Amount = multiRule.Amount;
            Balance = multiRule.Amount;
            TimeZone = timeZone;

            // A window that crosses midnight is split into two intervals so that InAnyTimeLimit
            // can test simple ranges.
            if (from > to)
            {
                TimeLimits.Add((from, new TimeSpan(0, 23, 59, 59, 999)));
                TimeLimits.Add((TimeSpan.Zero, to));
            }
            else
            {
                TimeLimits.Add((from, to));
            }
        }
        /// <summary>
        /// Часовой пояс
        /// </summary>
        private int TimeZone { get; set; }
        /// <summary>
        /// Сколько начисляем
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// Сколько осталось
        /// </summary>
        public decimal Balance { get; set; }

        /// <summary>
        /// проверка, находится ли дата в одном из ограничиений
        /// </summary>
        public bool InAnyTimeLimit(DateTime dateUtc) => TimeLimits.Any(tl => tl.from <= dateUtc.TimeOfDay && dateUtc.TimeOfDay <= tl.to);

    }

    public class CompensationData
    {
        /// <summary>
        /// Инициализация данных компенсации
        /// </summary>
        /// <param name="sum">Сумма начисления</param>
        /// <param name="multiRules">Мультиправила начисления</param>
        public CompensationData(decimal sum, List<CompensationMultiRule> multiRules)
        {
            Amount = sum;
            Balance = sum;
            MultiRules = multiRules;
        }

        public List<CompensationMultiRule> MultiRules { get; private set; } = new List<CompensationMultiRule>();
        public CompensationData() { }

        /// <summary>
        /// Сколько начисляем
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// Сколько осталось
        /// </summary>
        private decimal Balance { get; set; }

        /// <summary>
        /// Получение нынешнего баланса
        /// </summary>
        /// <param name="checkDateUtc">Дата для проверки попадания в диапазон мультиправила</param>
        /// <returns></returns>
        public decimal GetBalance(DateTime? checkDateUtc = null)
        {
            if (checkDateUtc != null && MultiRules.Any())
            {
                // With multi-rules present, only the first matching rule's balance counts. An
                // order time that no window covers has 0 compensation, whatever the main Balance
                // holds.
                var multiRule = MultiRules.FirstOrDefault(mr => mr.InAnyTimeLimit((DateTime)checkDateUtc));
                return multiRule?.Balance ?? 0;
            }
            return Balance;
        }
        /// <summary>
        /// Установка баланса компенсации в зависимости от суммы транзакций
        /// </summary>
        /// <param name="trList">транзакции списаний</param>
        public void SetBalance(IEnumerable<Transaction> trList)
        {
            // вычисляем баланс по основному правилу
            Balance -= trList.Sum(t => t.CompensationSum);

            // вычисляем баланс по мультиправилам
            foreach (var rule in MultiRules)
            {
                // Each multi-rule is charged only for transactions inside its own windows. The
                // main balance is charged for all of them.
                rule.Balance -= trList
                    .Where(tr => rule.InAnyTimeLimit(tr.DateTimeUtc)) // берём все транзакции сотрудника в диапазонах мультиправила
                    .Sum(tr => tr.CompensationSum);
            }
        }
        /// <summary>
        /// Возвращаем баланс после списания и изменяем вещи на основании того, сколько списываем
        /// </summary>
        /// <param name="sum">Сумма списания</param>
        /// <param name="checkDateUtc">Дата списания</param>
        public decimal Substract(decimal sum, DateTime? checkDateUtc)
        {
            // The main balance is always reduced, even when a multi-rule takes the charge too.
            // Both are clamped at 0.
            Balance -= sum;

            if (Balance < 0)
                Balance = 0;

            if (checkDateUtc != null && MultiRules.Any())
            {
                var multiRule = MultiRules.FirstOrDefault(mr => mr.InAnyTimeLimit((DateTime)checkDateUtc));
                if (multiRule != null)
                {
                    multiRule.Balance -= sum;

                    if (multiRule.Balance < 0)
                        multiRule.Balance = 0;

                    return multiRule.Balance;
                }
            }

            return Balance;
        }
    }

    public class LimitData
    {
        private readonly RuleSettingsForDatePeriod _rule;

        private decimal Compensation { get; set; }

        private decimal AccumulatedSumOnStart { get; set; }

        private bool BankCardAttribute { get; set; }

        private decimal _restrictionSumNewOrder = 0;
        private decimal _sumNewOrderWithoutRestriction = 0;
        private readonly decimal _trSumLimitPeriod;
        private readonly decimal _orderCommittedSumLimitPeriod;
        private readonly decimal _offlineLimitPeriod;

        public LimitData(
            BindingCard bindingCardStaff,
            RuleSettingsForDatePeriod rule,
            decimal trSumLimitPeriod,
            decimal orderCommittedSumLimitPeriod,
            decimal offlineLimitPeriod,
            List<SumDecompositionExtraData> newOrderPreCommittedLimitPeriodList,
            decimal compensation,
            decimal accumulatedSumOnStart)
        {
            _rule = rule;
            BankCardAttribute = _rule.IsFizik && _rule.FizikLimit != null && bindingCardStaff != null;
            _trSumLimitPeriod = trSumLimitPeriod;
            _orderCommittedSumLimitPeriod = orderCommittedSumLimitPeriod;
            _offlineLimitPeriod = offlineLimitPeriod;

            Compensation = compensation;
            AccumulatedSumOnStart = accumulatedSumOnStart;

            foreach (var sumDecomposition in newOrderPreCommittedLimitPeriodList)
            {
                // Pending orders are split into those with and without the compensation
                // restriction, because GetLimit subtracts them in different ways.
                if (sumDecomposition.RestrictionCompensation)
                    _restrictionSumNewOrder += sumDecomposition.Sum;
                else
                    _sumNewOrderWithoutRestriction += sumDecomposition.Sum;
            }
        }

        public decimal GetLimit(bool restrictionMaxBalance, bool restrictionCompensation)
        {
            var fullLimit = GetFullLimit(restrictionMaxBalance, restrictionCompensation);

            // The && binds tighter than ||. This branch runs for a card with the new
            // individual-payer limit, or for any accumulated-compensation rule.
            if (BankCardAttribute && _rule.IsNewFizikLimit || _rule.IsCompensationAccumulated)
            {
                if (restrictionCompensation)
                {
                    var tmp = GetFullLimit(false, false);
                    tmp = tmp - _trSumLimitPeriod - _orderCommittedSumLimitPeriod - _offlineLimitPeriod - _sumNewOrderWithoutRestriction;
                    // The limit without compensation is capped by the full limit left after every
                    // other order. Example: restricted full limit 300, full limit 1000, 800
                    // already used gives 200.
                    if (fullLimit > tmp)
                        fullLimit = tmp;

                    fullLimit -= _restrictionSumNewOrder;
                }
                else
                {
                    fullLimit = fullLimit - _trSumLimitPeriod - _orderCommittedSumLimitPeriod - _offlineLimitPeriod;
                    fullLimit -= _restrictionSumNewOrder;
                    fullLimit -= _sumNewOrderWithoutRestriction;
                }
            }
            else
            {
                fullLimit = fullLimit - _trSumLimitPeriod - _orderCommittedSumLimitPeriod - _offlineLimitPeriod;
                fullLimit -= _sumNewOrderWithoutRestriction;
                fullLimit -= _restrictionSumNewOrder;
            }
            
            return fullLimit;
        }
        public void Deduct(bool restrictionMaxBalance, bool restrictionCompensation, decimal sum)
        {
            // Restricted orders go into a separate bucket only when GetLimit's first branch can
            // tell the two apart. Otherwise every order goes into the unrestricted bucket.
            if ((BankCardAttribute || _rule.IsCompensationAccumulated) && restrictionCompensation)
                _restrictionSumNewOrder += sum;
            else
                _sumNewOrderWithoutRestriction += sum;
        }

        private decimal GetFullLimit(bool restrictionMaxBalance, bool restrictionCompensation)
        {
            decimal fullLimit = 0;
            var maxBalance = restrictionMaxBalance ? 0 : _rule.MaxBalance; // осн. ограничение лимита

            // Для карты все просто
            if (BankCardAttribute)
            {
                if (!_rule.IsFizikBlocked)
                {
                    // The new individual-payer limit adds compensation and savings to the card
                    // limit. The old one uses the card limit alone.
                    fullLimit = _rule.IsNewFizikLimit
                            ? (restrictionCompensation ? 0 : Compensation) + AccumulatedSumOnStart + _rule.FizikLimit.GetValueOrDefault()
                            : _rule.FizikLimit.GetValueOrDefault(); // исключаем суммирование суточного лимита (фикс) и персональной компенсации
                }
                else
                {
                    fullLimit = (restrictionCompensation ? 0 : Compensation) + AccumulatedSumOnStart;
                }
            }
            else if (_rule.IsCompensationAccumulated)
            {
                fullLimit = (restrictionCompensation ? 0 : Compensation) + AccumulatedSumOnStart;
            }
            else
            {
                // Without a card or accumulation, the larger of compensation plus savings and
                // MaxBalance is used. Example: 200 plus 100 against a MaxBalance of 500 gives 500.
                // Restricted compensation counts as 0.
                fullLimit = Math.Max((restrictionCompensation ? 0 : Compensation) + AccumulatedSumOnStart, maxBalance);
            }


            return fullLimit;
        }
        public bool GetBankCardAttribute { get => BankCardAttribute; }
    }

    public class StaffPhoneParameterModel
    {
        public string Phone { get; set; }
    }
}
