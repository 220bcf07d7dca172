/*
 * Dish line of a delivery order, serialized by System.Text.Json under snake_case names.
 */
using System.Text.Json.Serialization;

namespace telmeRex.Services.Models.Reports;

public class DeliveryOrderDishItemModel
{
    [JsonPropertyName("external_article")] public string DishCode { get; set; }

    [JsonPropertyName("item_name")] public string DishName { get; set; }

    [JsonPropertyName("quantity")] public int DishCount { get; set; }

    [JsonPropertyName("price")] public decimal DishPrice { get; set; }

    /// <summary>
    /// Computed with no setter: price 150 and quantity 2 give 300.
    /// </summary>
    [JsonPropertyName("monetary")] public decimal Sum => DishPrice * DishCount;
}
