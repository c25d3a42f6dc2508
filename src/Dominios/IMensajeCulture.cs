using System.Collections.Generic;

namespace Valvidor.Excepciones.Dominios;

/// <summary>
/// Interfaz que expone los mensajes localizados por culture.
/// </summary>
public interface IMensajeCulture
{
    /// <summary>
    /// Obtiene la culture por defecto, usada cuando no se envía una culture.
    /// </summary>
    /// <returns></returns>
    string ObtenerCulturePorDefecto();

    /// <summary>
    /// Obtiene los mensajes cargados, con claves en formato {culture}_{codigo}.
    /// </summary>
    /// <returns></returns>
    Dictionary<string, MensajeDTO> ObtenerMensajes();

    /// <summary>
    /// Obtiene el mensaje de un codigo en la culture indicada, o null si no existe.
    /// </summary>
    /// <param name="codigo"></param>
    /// <param name="cultureCodigo"></param>
    /// <returns></returns>
    MensajeDTO? ObtenerMensajePorCodigo(string codigo, string? cultureCodigo);
}
