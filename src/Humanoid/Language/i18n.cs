/*
 * Translates user-interface text into French when the current culture's name is exactly "fr-FR",
 * and otherwise hands back English text. Word(string) is the phrase table, the LanguageType
 * overload shortens what it returns, and Word(Enum) names CabinetType and CabinetMaintenance
 * values. ContainsWord swaps a fixed phrase inside a longer message. No state is kept: each call
 * reads CultureInfo.CurrentCulture, so the result follows the calling thread's culture at that
 * moment.
 */
using System;
using System.Globalization;
using Humanoid.DTO;

namespace Humanoid.Language
{
    public static class i18n
    {
        /// <summary>
        /// Patches one English phrase embedded in a longer message rather than matching the whole
        /// string. Replace here is ordinal and case-sensitive, so only the exact text "doesn't
        /// exist!" changes. Outside fr-FR the value is returned as given.
        /// </summary>
        public static string ContainsWord(string value)
        {
            // Matches the specific culture name only, so "fr", "fr-CA" or "fr-BE" leave the text
            // in English.
            if (CultureInfo.CurrentCulture.Name == "fr-FR")
            {
                value = value.Replace("doesn't exist!", "n'existe pas !");
            }
            return value;
        }

        /// <summary>
        /// Chooses how much of the translated word Word returns. Members start at 1, so a default
        /// (0) value matches no branch and yields the full word.
        /// </summary>
        public enum LanguageType
        {
            Complete = 1,
            Short = 2,
            First = 3
        }

        /// <summary>
        /// Returns the translated word in full, cut to three letters plus a period, or reduced to
        /// its first letter.
        /// </summary>
        public static string Word(string value, LanguageType Type = LanguageType.Complete)
        {
            // Binds to the one-parameter Word(string) overload, not back to this method. C#
            // prefers the candidate that needs no default argument, so there is no recursion.
            string rv = i18n.Word(value);
            if (Type == LanguageType.Complete)
                return rv;
            // Takes at most three characters so short words don't overrun. For example, "Height"
            // in fr-FR becomes "Hauteur" and then "Hau."; "No" in English gives "No."; an empty
            // string gives ".".
            if (Type == LanguageType.Short)
                return string.Format("{0}.", rv.Substring(0, Math.Min(3, rv.Length)));
            // The length test keeps an empty translation from indexing past the end.
            if (Type == LanguageType.First && rv.Length > 0)
                return rv[0].ToString();
            // Reached for an empty string under First and for any LanguageType value outside 1 to
            // 3.
            return rv;
        }

        /// <summary>
        /// Names the two cabinet enums, identifying each by its runtime type. Values of other enum
        /// types, or members not listed, fall through to the enum's own name.
        /// </summary>
        public static string Word(Enum value)
        {
            if (CultureInfo.CurrentCulture.Name == "fr-FR")
            {
                // The type test comes before each cast, so casting a value of the other enum type
                // cannot throw.
                if (value is CabinetType)
                {
                    if ((CabinetType)value == CabinetType.Unknown)
                        return "Inconnu";
                    if ((CabinetType)value == CabinetType.Indoor)
                        return "Intérieur";
                    if ((CabinetType)value == CabinetType.Outdoor)
                        return "Extérieur";
                    if ((CabinetType)value == CabinetType.Indoor_Transparent)
                        return "Transparent";
                }
                // Tested separately rather than with else. A value has only one runtime type, so
                // at most one of these blocks can match.
                if (value is CabinetMaintenance)
                {
                    if ((CabinetMaintenance)value == CabinetMaintenance.Unknown)
                        return "Inconnu";
                    if ((CabinetMaintenance)value == CabinetMaintenance.Front)
                        return "Par l'avant";
                    if ((CabinetMaintenance)value == CabinetMaintenance.Rear)
                        return "Par l'arrière";
                    if ((CabinetMaintenance)value == CabinetMaintenance.FrontAndRear)
                        return "Avant et arrière";
                }
            }
            // Explicit English labels replace identifier forms such as Indoor_Transparent and
            // FrontAndRear with readable text. The French branch also reaches here for any member
            // it did not return.
            if (value is CabinetType)
            {
                if ((CabinetType)value == CabinetType.Unknown)
                    return "Unknown";
                if ((CabinetType)value == CabinetType.Indoor)
                    return "Indoor";
                if ((CabinetType)value == CabinetType.Outdoor)
                    return "Outdoor";
                if ((CabinetType)value == CabinetType.Indoor_Transparent)
                    return "Transparent";
            }
            if (value is CabinetMaintenance)
            {
                if ((CabinetMaintenance)value == CabinetMaintenance.Unknown)
                    return "Unknown";
                if ((CabinetMaintenance)value == CabinetMaintenance.Front)
                    return "From front";
                if ((CabinetMaintenance)value == CabinetMaintenance.Rear)
                    return "From rear";
                if ((CabinetMaintenance)value == CabinetMaintenance.FrontAndRear)
                    return "Front and rear";
            }
            // Fallback for unmatched enums, giving the member name, or the number if the value is
            // undefined.
            return value.ToString();
        }

        /// <summary>
        /// Maps English UI strings to French with exact, case-sensitive ordinal comparisons. Each
        /// key must match the caller's text character for character, including case, spacing, units
        /// and punctuation. For example, "cabinets" and "Cabinet" are separate entries.
        /// </summary>
        public static string Word(string value)
        {
            if (CultureInfo.CurrentCulture.Name == "fr-FR")
            {
                // Entries whose French equals the English return the same result as falling
                // through to the final return.
                if (value == "Ok")
                    return "Ok";
                if (value == "Cancel")
                    return "Annuler";
                if (value == "Yes")
                    return "Oui";
                if (value == "No")
                    return "Non";
                if (value == "Submit")
                    return "Valider";
                if (value == "Close")
                    return "Fermer";
                if (value == "Height")
                    return "Hauteur";
                if (value == "Width")
                    return "Largeur";
                if (value == "Depth")
                    return "Profondeur";
                if (value == "Weight")
                    return "Poids";
                if (value == "Area")
                    return "Aire";
                if (value == "Diagonal")
                    return "Diagonale";
                if (value == "Ratio")
                    return "Rapport";
                if (value == "Catalog")
                    return "Catalogue";
                if (value == "LED Screen")
                    return "Écran LED";
                if (value == "Portfolio")
                    return "Portfolio";
                if (value == "Contact")
                    return "Contact";
                if (value == "Type and Dimensions")
                    return "Type et Dimensions";
                if (value == "Cabinet")
                    return "Cabinet";
                if (value == "cabinets")
                    return "cabinets";
                if (value == "Width (in m)")
                    return "Largeur (en m)";
                if (value == "Height (in m)")
                    return "Hauteur (en m)";
                if (value == "Show media")
                    return "Afficher le média";
                if (value == "Insert media")
                    return "Intégrer un média";
                if (value == "Summary of screen")
                    return "Récapitulatif de l'écran";
                if (value == "Establish a quotation")
                    return "Établir un devis";
                if (value == "Summary of cabinets")
                    return "Récapitulatif des cabinets";
                if (value == "Documentation")
                    return "Documentation";
                if (value == "Consumption")
                    return "Consommation";
                if (value == "Manage configuration")
                    return "Gestion des configurations";
                if (value == "Load config")
                    return "Chargement";
                if (value == "Save config")
                    return "Sauvegarde";
                if (value == "Update cabinets list")
                    return "Mise à jour des cabinets";
                if (value == "avg")
                    return "moy";
                if (value == "max")
                    return "max";
                if (value == "Select image")
                    return "Choix de l'image";
                if (value == "Resolution")
                    return "Résolution";
                if (value == "Orientation")
                    return "Orientation";
                if (value == "Aspect Ratio")
                    return "Format d'image";
                if (value == "Quality")
                    return "Qualité";
                if (value == "Estimated Budget")
                    return "Estimation budgétaire";
                if (value == "Screen price")
                    return "Prix de l'écran";
                if (value == "hours")
                    return "heures";
                if (value == "Workforce price")
                    return "Prix de la main d'oeuvre";
                if (value == "Total price")
                    return "Prix de l'installation";
                if (value == "Ask for a quotation")
                    return "Demander un devis";
                if (value == "Select a cabinet")
                    return "Choix du cabinet";
                if (value == "Pixel Pitch (mm)")
                    return "Pixel Pitch (mm)";
                if (value == "Led Board Size (mm)")
                    return "Taille de la carte LED (mm)";
                if (value == "Unit Size (mm)")
                    return "Taille de l'unité (mm)";
                if (value == "Weight (Kg)")
                    return "Poids (Kg)";
                if (value == "LED Type")
                    return "Type de LED";
                if (value == "Brightness (cd/m²)")
                    return "Luminosité (cd/m²)";
                if (value == "Refresh Rate (Hz)")
                    return "Fréquence de rafr. (Hz)";
                if (value == "Gray Scale")
                    return "Échelle de gris";
                if (value == "Power consumption")
                    return "Consommation électrique";
                if (value == "Average (W/m²)")
                    return "Moyenne (W/m²)";
                if (value == "Maximum (W/m²)")
                    return "Maximum (W/m²)";
                if (value == "Protection and maintenance")
                    return "Protection et maintenance";
                if (value == "Protection Level")
                    return "Niveau de protection";
                if (value == "Maintenance")
                    return "Maintenance";
                if (value == "Select height")
                    return "Choix de la hauteur";
                if (value == "Select width")
                    return "Choix de la largeur";
                if (value == "Old value")
                    return "Ancienne valeur";
                if (value == "New value")
                    return "Nouvelle valeur";
                if (value == "meter")
                    return "mètre";
                if (value == "meters")
                    return "mètres";
                // These number phrases are fixed strings, not a pattern. "1 meter" and "20 meters"
                // translate, but "2 meters" comes back unchanged.
                if (value == "1 meter")
                    return "1 mètre";
                if (value == "20 meters")
                    return "20 mètres";
                if (value == "0 centimeter")
                    return "0 centimètre";
                if (value == "99 centimeters")
                    return "99 centimètres";
            }
            // Every unmatched string, and every string outside fr-FR, is returned as passed, so
            // the English text serves as both the key and the default. A null value matches no
            // entry and comes back as null.
            return value;
        }
    }
}
