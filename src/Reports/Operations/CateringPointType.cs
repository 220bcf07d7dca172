/*
 * Catering point kinds with explicit values 1 to 6, so reordering members keeps their numbers;
 * each Description attribute holds a Russian display label.
 */
using System.ComponentModel;

// ReSharper disable all
namespace telmeRex.Services.Models.Reports.Operations;

public enum CateringPointType
{
    [Description("Вендинг")]
    Vending = 1,

    [Description("Ресторан на посещение")]
    RestaurantToVisit = 2,

    [Description("Доставка из ресторана")]
    RestaurantDelivery = 3,

    [Description("Самовывоз")]
    TakeAway = 4,
    
    [Description("Поставка обедов")]
    LunchDelivery = 5,
    
    [Description("Рационы питания")]
    Rations = 6,
}
