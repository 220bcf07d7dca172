/*
 * Decides which compensation rules apply at a catering point, using per-rule sets of allowed point
 * ids built once in the constructor. IsAllowPoint is the shared test: catering products pass
 * everywhere, rules without allowed-restaurant entries pass every point, and other rules pass only
 * listed points. The period, current-time, locking and message methods all filter rules through
 * it.
 */
using telmeRex.MSSQL.Dtos.Restaurants;
using telmeRex.MSSQL.Interfaces;
using telmeRex.MSSQL.Models.NewCompensation;
using telmeRex.Utils;

namespace telmeRex.Services.Models.Customer;

public class CompensationPeriodsWithRestaurants : CompensationPeriods
{
    private readonly bool _isAllowProduct;
    
    /// <summary>
    /// Maps each rule id to the allowed catering point ids for the constructor's product type; the
    /// inner value is null when the rule had no RuleProducts.
    /// </summary>
    private Dictionary<Guid, Dictionary<int, bool>> _allowRestaurantDict { get; set; } = [];

    public CompensationPeriodsWithRestaurants(List<Rule> rules, CateringPointProductType productType) : base(rules)
    {
        _isAllowProduct = productType == CateringPointProductType.Catering;

        rules?.ForEach(rule =>
        {
            // Deleted groups are skipped, and Distinct keeps ToDictionary from throwing on points
            // shared by groups; a repeated rule id makes Add throw.
            var modelDict = rule.RuleProducts?
                .Where(rp => rp.ProductId == (int)productType)
                .SelectMany(rp => rp.AllowedRestaurants)
                .Select(ar => ar.RestaurantGroup)
                .Where(rg => !rg.IsDeleted)
                .SelectMany(rg => rg.AllowedCateringPointClients.Select(cpc => cpc.CateringPointId))
                .Distinct()
                .ToDictionary(id => id, _ => true);

            _allowRestaurantDict.Add(rule.Id, modelDict);
        });
    }

    private bool HasAnyAllowRestaurants(Rule rule)
    {
        // Checks every product, not only the constructor's type, so restrictions on another
        // product alone make this true while this type's set stays empty and rejects every point.
        return rule.RuleProducts?.Any(rp => rp.AllowedRestaurants?.Any() == true) == true;
    }

    private bool IsAllowRestaurant(Guid ruleId, int cateringPointId)
    {
        if (_allowRestaurantDict.TryGetValue(ruleId, out var dict))
            return dict?.TryGetValue(cateringPointId, out var _) != false;

        return false;
    }

    private bool IsAllowPoint(Rule rule, int cateringPointId)
    {
        return _isAllowProduct 
            || !HasAnyAllowRestaurants(rule) 
            || IsAllowRestaurant(rule.Id, cateringPointId);
    }

    public PeriodModel[] GetTimePeriods(int cateringPointId)
    {
        return Rules?
            .Where(r => IsAllowPoint(r, cateringPointId))
            .Select(r => new PeriodModel(r.TimeFrom.ToHoursAndMinutes(), r.TimeTo.ToHoursAndMinutes()))
            .ToArray();
    }

    public bool IsAllowByNow(int cateringPointId, bool isDayOff, DateTime staffLocalTime, bool chargeOnWeekends) =>
        (isDayOff == false
        || chargeOnWeekends)
            && TryGetActiveRule(staffLocalTime, out var rule)
            && IsAllowPoint(rule, cateringPointId);

    public void CheckPoints<T>(
        List<T> points,
        bool chargeOnWeekends,
        DateTime staffLocalTime,
        bool isDayOff,
        Action<T> actionIfLocked

    ) where T : ICateringPointId
    {
        var isDayOffWithForbidden = isDayOff && !chargeOnWeekends;

        // On a forbidden day off the active rule is not looked up; either case locks every point.
        if (isDayOffWithForbidden || !TryGetActiveRule(staffLocalTime, out var activeRule))
        {
            points.ForEach(r => actionIfLocked(r));
            return;
        }

        if (_isAllowProduct || !HasAnyAllowRestaurants(activeRule))
        {
            return;
        }

        points.ForEach(r =>
        {
            if (IsAllowRestaurant(activeRule.Id, r.Id))
                return;

            actionIfLocked(r);
        });
    }

    public string GetMessageByNow(
        bool chargeOnWeekends,
        int cateringPointId,
        bool isAllowPersonalFunds) =>
        GetMessage(chargeOnWeekends, Rules?.Where(rule => IsAllowPoint(rule, cateringPointId)), isAllowPersonalFunds,
            COMPENSATION_MESSAGE_BY_NOW_PATTERN);

    public string GetMessage(
        bool chargeOnWeekends,
        int cateringPointId,
        bool isAllowPersonalFunds,
        string pattern = null) =>
        GetMessage(chargeOnWeekends, Rules?.Where(rule => IsAllowPoint(rule, cateringPointId)), isAllowPersonalFunds,
            pattern);
}
