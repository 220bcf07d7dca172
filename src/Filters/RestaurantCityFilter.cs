/*
 * Record holding optional product types for filtering restaurants; null by default.
 */
using System.Collections.Generic;
using telmeRex.Utils;

namespace telmeRex.Services.Models.Filters;

public record RestaurantCityFilter(IEnumerable<CateringPointProductType> ProductTypes = null);
