/*
 * Declares enums selecting light or dark mode and a status colour.
 */
namespace Torsatia.Colour;

public enum ThemeMode
{
    Light,
    Dark
}

public enum StatusColor
{
    Gray,
    Success,
    Halfway
}
