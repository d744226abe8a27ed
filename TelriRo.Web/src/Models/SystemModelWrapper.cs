/*
 * Bundles an order measure and its system model with optional per-label measurements keyed by
 * integer and a flag marking the measure finished.
 */
using System.Collections.Generic;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Systems;

namespace TelriRo.Web.Models;

public class SystemModelWrapper
{
    public OrderMeasure MeasureModel { get; set; }

    public SystemModel SystemModel { get; set; }

    public List<KeyValuePair<int, float?>> LabelSystemsMeasure { get; set; }

    public bool FinishedMeasure { get; set; }
}
