/*
 * Supplies the fixed set of field categories (fruits, vegetables, grain and others) as
 * FieldCategory items that all start unselected.
 */
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Abstractions;
using System.Collections.Generic;

namespace MidaDex.Mobile.Core.Services
{
    public class FieldTypeService : IFieldTypeService
    {
        public IList<FieldCategory> GetFieldCategories()
        {
            // A new list of new objects is built on every call, so a caller can toggle IsSelected
            // without changing the list another caller received.
            return new List<FieldCategory>()
            {
                new FieldCategory() { Type = FieldTypeEnum.Fruits, IsSelected = false },
                new FieldCategory() { Type = FieldTypeEnum.Vegetables, IsSelected = false },
                new FieldCategory() { Type = FieldTypeEnum.Grain, IsSelected = false },
                new FieldCategory() { Type = FieldTypeEnum.Others, IsSelected = false },
            };
        }
    }
}
