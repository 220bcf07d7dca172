using System;
using telmeRex.Utils;

namespace telmeRex.Services.Models.Payments;

public class SumDecompositionExtraData
{
    public DateTime Date { get; set; }
    /// <summary>
    /// DayOfWeek and ShortDate are display strings next to Date. Keep them in step when Date
    /// changes.
    /// </summary>
    public string DayOfWeek { get; set; }
    public string ShortDate { get; set; }
    /// <summary>
    /// Sum is split into Compensation and Surcharge, and the Free* fields hold what was still
    /// available.
    /// </summary>
    public decimal Sum { get; set; }
    public decimal FreeCompensation { get; set; }
    public decimal FreeBalance { get; set; }
    public decimal FreeLimit { get; set; }
    public decimal Surcharge { get; set; }
    public decimal Compensation { get; set; }
    /// <summary>
    /// A plain flag; nothing here derives it from Sum or the free amounts.
    /// </summary>
    public bool ExceedingLimit { get; set; }

    /// <summary>
    /// Если все формы оплаты доступны - 0
    /// </summary>
    public PaymentOpportunityType PaymentOpportunityType { get; set; }

    /// <summary>
    /// Сотруднику разрешено стать физиком
    /// </summary>
    public bool StaffAllowToBeFizik { get; set; }

    /// <summary>
    /// Является ли сотрудник физическим лицом
    /// </summary>
    public bool StaffIsFizik { get; set; }
    public bool HaveCurrentBindingCard { get; set; }

    /// <summary>
    /// На сегодня нет ограничения по компенсации и про этому операции создания заказа не меняем
    /// </summary>
    public bool RestrictionCompensation { get; set; }

    /// <summary>
    /// На сегодня нет ограничения по балансу и по этому операции создания заказа не меняем
    /// </summary>
    public bool RestrictionMaxBalance { get; set; }

    /// <summary>
    /// Компенсация на момент до оплаты заказа
    /// </summary>
    public decimal StartedBalanceCompensation { get; set; }

    /// <summary>
    /// Баланс до создания текущего заказа
    /// </summary>
    public decimal StartedBalance { get; set; }

    /// <summary>
    /// У юрика(пред-юрика) есть задолженность по сч. бурсы на текущую дату
    /// </summary>
    public bool HaveAlfaDebt { get; set; }
}
