using System;

namespace telmeRex.Services.Models.Integration1C;

public class Report1CModel
{
    private DateTime? _acceptedDateUtc;
    private DateTime? _closeDateUtc;
    private DateTime? _paidDateUtc;
    private DateTime? _processedDateUtc;

    public int Id { get; set; }

    public int ClientId { get; set; }

    public DateTime PeriodStart { get; set; }

    public DateTime PeriodEnd { get; set; }

    /// <summary>
    /// Date of close report in Local Time
    /// </summary>
    public DateTime? CloseDate
    {
        // Shares its storage with CloseDateUtc. This getter returns the value unshifted.
        get => _closeDateUtc;
        set => _closeDateUtc = value;
    }

    /// <summary>
    /// Date of close report in UTC
    /// </summary>
    public DateTime? CloseDateUtc
    {
        get
        {
            if (_closeDateUtc.HasValue)
            {
                // Shifts the stored value back 180 minutes. Example: 12:00 is read as 09:00 marked
                // UTC.
                return DateTime.SpecifyKind(_closeDateUtc.Value.AddMinutes(-180), DateTimeKind.Utc);
            }

            return _closeDateUtc;
        }
        // Stores the value shifted forward 180 minutes, so the getter gives it back unchanged.
        set => _closeDateUtc = value?.AddMinutes(180);
    }

    /// <summary>
    /// Date of process report in UTC
    /// </summary>
    public DateTime? ProcessedDateUtc
    {
        get
        {
            // SpecifyKind only relabels the Kind and does not shift the clock.
            if (_processedDateUtc.HasValue) return DateTime.SpecifyKind(_processedDateUtc.Value, DateTimeKind.Utc);

            return _processedDateUtc;
        }
        set => _processedDateUtc = value;
    }

    /// <summary>
    /// Payment date in UTC
    /// </summary>
    public DateTime? PaidDateUtc
    {
        get
        {
            if (_paidDateUtc.HasValue) return DateTime.SpecifyKind(_paidDateUtc.Value, DateTimeKind.Utc);

            return _paidDateUtc;
        }
        set => _paidDateUtc = value;
    }

    /// <summary>
    /// Accept date in UTC
    /// </summary>
    public DateTime? AcceptedDateUtc
    {
        get
        {
            if (_acceptedDateUtc.HasValue) return DateTime.SpecifyKind(_acceptedDateUtc.Value, DateTimeKind.Utc);

            return _acceptedDateUtc;
        }
        set => _acceptedDateUtc = value;
    }

    public decimal PaidSum { get; set; }
}
