/*
 * Turns an int into Spanish words recursively: numbers below 30 are looked up directly, and larger
 * ones spell their leading part from tens, hundreds, thousands or millions and recurse on the
 * remainder.
 */
using System;

namespace Constancias_SIAE
{
    /// <summary>
    /// Spells whole numbers in Spanish, in lower case and with the wording of the forms' own
    /// number-to-words methods: 16 gives "dieciséis", 21 "veintiuno", 2024 "dos mil veinticuatro".
    /// </summary>
    public class Numalet
    {
        /// <summary>
        /// 0 to 29 are single words in Spanish, so they come from one table; Decenas starts at 30,
        /// leaving its first three entries unused.
        /// </summary>
        private static readonly string[] Unidades = { "cero", "uno", "dos", "tres", "cuatro", "cinco", "seis", "siete", "ocho", "nueve",
            "diez", "once", "doce", "trece", "catorce", "quince", "dieciséis", "diecisiete", "dieciocho", "diecinueve",
            "veinte", "veintiuno", "veintidós", "veintitrés", "veinticuatro", "veinticinco", "veintiséis", "veintisiete", "veintiocho", "veintinueve" };
        private static readonly string[] Decenas = { "", "", "", "treinta", "cuarenta", "cincuenta", "sesenta", "setenta", "ochenta", "noventa" };
        private static readonly string[] Centenas = { "", "ciento", "doscientos", "trescientos", "cuatrocientos", "quinientos", "seiscientos", "setecientos", "ochocientos", "novecientos" };

        public string ToCustomCardinal(int numero)
        {
            if (numero < 0) return "menos " + ToCustomCardinal(-numero);
            if (numero < 30) return Unidades[numero];
            // 45 gives Decenas[4] + " y " + Unidades[5], "cuarenta y cinco"; 30 gives just
            // "treinta".
            if (numero < 100) return Decenas[numero / 10] + (numero % 10 == 0 ? "" : " y " + Unidades[numero % 10]);
            // Exactly 100 is "cien", while 101 to 199 use "ciento": 150 gives "ciento cincuenta".
            if (numero == 100) return "cien";
            if (numero < 1000) return Centenas[numero / 100] + (numero % 100 == 0 ? "" : " " + ToCustomCardinal(numero % 100));
            // A single thousand is "mil", not "uno mil"; 2024 gives "dos mil" plus the spelling of
            // 24.
            if (numero < 1000000)
                return (numero / 1000 == 1 ? "mil" : ToCustomCardinal(numero / 1000) + " mil") + (numero % 1000 == 0 ? "" : " " + ToCustomCardinal(numero % 1000));
            // 1000000 gives "un millón"; 3000005 gives "tres millones cinco".
            return (numero / 1000000 == 1 ? "un millón" : ToCustomCardinal(numero / 1000000) + " millones") + (numero % 1000000 == 0 ? "" : " " + ToCustomCardinal(numero % 1000000));
        }
    }
}
