namespace Valvidor.Excepciones.Mensajes;

/// <summary>
/// Record que representa una culture como "en_US", "es_PA".
/// </summary>
public record Culture
{
    public string CodigoCulture { get; init; }

    public string Idioma { get; }


    /// <summary>
    /// Inicializa el record con un culture como "en_US".
    /// </summary>
    /// <param name="codigoCulture"></param>
    public Culture(string codigoCulture)
    {
        // The language is derived from the normalized code, so "EN-US" and "en_us" both give "EN".
        CodigoCulture = NormalizarCulture(codigoCulture);
        Idioma = EstablecerIdioma(CodigoCulture);
    }

    /// <summary>
    /// Obtiene el idioma con codigo de 2 caracteres.
    /// Convierte en upper case. Ej: EN, ES.
    /// </summary>
    /// <returns></returns>
    public string ObtenerIdioma()
    {
        return Idioma;
    }

    /// <summary>
    /// Obtiene el nombre normalizado de la cultura. Ej: en_us, es_pa.
    /// </summary>
    /// <returns></returns>
    public string ObtenerNombre()
    {
        return CodigoCulture;
    }

    /// <summary>
    /// Obtiene el identificador de la culture en formato "es_co_TK_AUTENTICO"
    /// </summary>
    /// <param name="referencia"></param>
    /// <returns></returns>
    public string ObtenerIdentificador(string referencia)
    {
        // The resulting key must match the keys built in AgregarTraducciones, for example "es_pa"
        // and "TK_AUTENTICO" give "es_pa_TK_AUTENTICO".
        return $"{ObtenerNombre()}_{referencia}";
    }

    /// <summary>
    /// Reemplaza el caracter - por _, realiza trim y convierte en minusculas.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private static string NormalizarCulture(string value)
    {
        // The value is lowercased so it matches the embedded resource names and the lowercase
        // dictionary keys, for example "ES-PA " becomes "es_pa".
        return value.Replace('-', '_').ToLower().Trim();
    }

    /// <summary>
    /// Obtiene el idioma a partir del codigo de culture normalizado.
    /// Realiza split por _ y convierte la primera parte en mayusculas. Ej: es_pa, resultado es ES.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private static string EstablecerIdioma(string value)
    {
        // Split on a string always returns at least one element, so partes[0] is safe here; for
        // "es_pa" the first part "es" becomes "ES".
        var partes = value.Split(['_']);

        if (partes.Length == 0)
        {
            return string.Empty;
        }

        return partes[0].ToUpper();
    }
}
