/*
 * Selects an item by name, optionally animated; OnItemSelected carries a string.
 */
using System;

public interface IItemSelectInterface
{
    void SelectItem(string aName, bool aWithAnimation);

    event Action<string> OnItemSelected;
}
