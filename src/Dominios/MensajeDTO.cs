namespace Valvidor.Excepciones.Dominios;

/// <summary>
/// Mensaje localizado de un codigo, tal como se lee del archivo json.
/// </summary>
public class MensajeDTO
{
    /// <summary>
    /// Texto del mensaje.
    /// </summary>
    public string Mensaje { get; set; } = string.Empty;
}
