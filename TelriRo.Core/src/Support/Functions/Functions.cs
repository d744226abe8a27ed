/*
 * Builds column metadata for a view-model type by reflecting over its public properties and
 * turning their display and format attributes into DisplayData entries. Some properties are
 * filtered out first by name, or by name together with the view type. Entries keep the order
 * GetProperties returns unless sorting by Order is requested.
 */
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.ViewModels;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Core.Support.Functions;

public static class Functions
{
    private static bool RemoveFromSaleTransactionView(Type viewType, string propertyName)
    {
        // The type check gates the name check, so properties with these names on other view types
        // are kept.
        var remove = viewType == typeof(SaleTransactionView);

        if (remove)
            remove = propertyName == nameof(SaleTransactionView.IsActive) || propertyName == nameof(SaleTransactionView.SaleId);

        return remove;
    }

    private static bool RemoveFromSaleView(Type viewType, string propertyName)
    {
        var remove = viewType == typeof(SaleView);

        if (remove)
            remove = propertyName == nameof(SaleView.SaleType) || propertyName == nameof(SaleView.AdvanceUnverified);

        return remove;
    }

    private static bool RemoveProperty(Type viewType, string propertyName)
    {
        // "Item" is dropped for every view-model type.
        return propertyName == "Item" || RemoveFromSaleTransactionView(viewType, propertyName) || RemoveFromSaleView(viewType, propertyName);
    }

    public static IEnumerable<DisplayData> GetDisplayData<TViewModel>(bool sort = false, bool removeIsActive = false)
        where TViewModel : IViewModel
    {
        List<DisplayData> data = new();

        typeof(TViewModel).GetProperties().ToList().ForEach(i =>
        {
            // IsActive is kept unless the caller passes removeIsActive.
            if (i.Name == nameof(IViewModel.IsActive) && removeIsActive)
                return;

            if (RemoveProperty(typeof(TViewModel), i.Name))
                return;

            var dAtt = i.GetCustomAttribute(typeof(DisplayAttribute)) as DisplayAttribute;
            var fAtt = i.GetCustomAttribute(typeof(FormatAttribute)) as FormatAttribute;

            // Without a DisplayAttribute, the header falls back to the NotApplicable display value
            // and Order is -1, so sorting puts such columns first.
            data.Add(new DisplayData
            {
                Key = i.Name,
                Header = dAtt?.GetName() ?? Shared.NotApplicable.GetDisplayValue(),
                Order = dAtt?.GetOrder() ?? -1,
                Format = fAtt?.Format,
                IsDefaultSortColumn = i.Name == nameof(IViewModel.Id),
                IsEnum = i.PropertyType.IsEnum,
                Type = i.PropertyType
            });
        });

        // OrderBy is stable, so columns with equal Order keep their reflection order.
        return sort ? data.OrderBy(i => i.Order) : data;
    }
}
