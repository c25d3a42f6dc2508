using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Valvidor.Excepciones.Dominios;

namespace Valvidor.Excepciones.Mensajes;

/// <summary>
/// Clase que gestiona los mensajes localizados por culture.
/// </summary>
public class MensajeCulture : IMensajeCulture
{
    private static readonly Dictionary<string, MensajeDTO> _mensajes = new();
    private static readonly object _sync = new();

    private static string _defaultCulture = string.Empty;

    private readonly HashSet<Culture> _culturesSeleccionadas = [];

    private static readonly List<string> _culturesSoportados =
    [
        "ES_PA",
        "EN_US"
    ];

    /// <summary>
    /// Inicializa la clase cuando se hace la instancia.
    /// Esto se ejecuta una sola vez.
    /// </summary>
    /// <param name="idiomasExcluidos"></param>
    /// <param name="culturePorDefecto"></param>
    private void Inicializar(IEnumerable<string> idiomasExcluidos, string? culturePorDefecto = "")
    {
        // Llenar lo culture seleccionadas, no se carga en el constructor porque
        // esto se ejecuta una sola vez cuando se registra este objeto como una inyección.
        // Si se cambian los idiomas soportados o se modifica como se cargan a través de appsettings,
        // se necesita reiniciar la aplicación y volver a cargarlos.
        // El constructor se ejecuta siempre que se piden instancias de los mensajes.
        foreach (var idioma in _culturesSoportados)
        {
            var culture = new Culture(idioma);

            // An exclusion is compared with the two-letter language, not the full culture, so "en"
            // removes "EN_US".
            var idiomaExcluido = idiomasExcluidos?.Any(ex => ex.Equals(culture.ObtenerIdioma(),
                StringComparison.OrdinalIgnoreCase)) ?? false;

            if (idiomaExcluido is false)
            {
                _culturesSeleccionadas.Add(culture);
            }
        }

        CargarMensajes();
    }

    /// <summary>
    /// Carga los mensajes desde archivos tipo json.
    /// </summary>
    /// <returns></returns>
    private MensajeCulture CargarMensajes()
    {
        lock (_sync)
        {
            // The message dictionary is static and shared by every instance, so it is cleared and
            // refilled while holding the lock.
            _mensajes.Clear();

            _culturesSeleccionadas
                .ToList()
                .ForEach(cultura =>
                {
                    try
                    {
                        // A culture whose JSON resource is missing or unreadable throws here, and
                        // the load fails with the culture named, instead of leaving it without messages.
                        AgregarTraducciones(cultura);
                    }
                    catch (Exception ex)
                    {
                        throw new InvalidOperationException(
                            $"No se pudieron cargar los mensajes para el idioma '{cultura.ObtenerNombre()}'.", ex);
                    }
                });

            return this;
        }
    }

    /// <summary>
    /// Cargar los mensajes a un diccionario. Si no se encuentra un archivo json lanza una excepción.
    /// Las claves del diccionario tienen formato {culture}_{clave}, por ejemplo "es_pa_TK_AUTENTICO"
    /// La clave del diccionario es el identificador y el valor es el objeto <see cref="MensajeDTO"/>
    /// </summary>
    /// <param name="culture"></param>
    /// <exception cref="FileNotFoundException"></exception>
    private static void AgregarTraducciones(Culture culture)
    {
        var assembly = typeof(MensajeCulture).Assembly;

        var nombreRecurso = culture.ObtenerNombre();

        // The culture name is lowercase, so for "ES_PA" this looks for "...Idiomas.es_pa.json".
        var resourceName = $"Valvidor.Excepciones.Mensajes.Recursos.Idiomas.{nombreRecurso}.json";

        using var stream = assembly.GetManifestResourceStream(resourceName);

        if (stream == null)
        {
            throw new FileNotFoundException(
                $"Archivo de errores no encontrado en disco ni como recurso embebido para el idioma '{nombreRecurso}'.");
        }

        using var reader = new StreamReader(stream);

        var json = reader.ReadToEnd();

        var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };

        var mensajes = JsonSerializer.Deserialize<Dictionary<string, MensajeDTO>>(json, options)
                       ?? new Dictionary<string, MensajeDTO>();

        mensajes
            .ToList()
            .ForEach(item =>
            {
                // Codes are stored as they appear in the file, and lookups use an ordinal key, so
                // the code must match its case exactly; a later duplicate overwrites an earlier
                // one.
                _mensajes[culture.ObtenerIdentificador(item.Key)] = item.Value;
            });
    }

    public string ObtenerCulturePorDefecto()
    {
        return _defaultCulture;
    }

    public Dictionary<string, MensajeDTO> ObtenerMensajes()
    {
        // This returns the shared static dictionary itself, so changes made by a caller affect all
        // lookups.
        return _mensajes;
    }

    public MensajeDTO? ObtenerMensajePorCodigo(string codigo, string? cultureCodigo)
    {
        // Si no se envía la culture se utiliza la culture por defecto.
        var culture = string.IsNullOrEmpty(cultureCodigo) ? new Culture(_defaultCulture) : new Culture(cultureCodigo);

        if (_mensajes.TryGetValue(culture.ObtenerIdentificador(codigo), out var mensaje))
        {
            return mensaje;
        }

        return null;
    }

    /// <summary>
    /// Crea la instancia de <see cref="MensajeCulture" />  opcionalmente, recibiendo una lista de idiomas a excluir.
    /// Luego ejecuta la función de inicializar.
    /// </summary>
    /// <param name="culturePorDefecto"></param>
    /// <param name="idiomasExcluidos"></param>
    /// <returns></returns>
    public static IMensajeCulture Build(string culturePorDefecto, IEnumerable<string> idiomasExcluidos)
    {
        var mensajeCulture = new MensajeCulture();

        // The default culture is static, so the last call to Build sets it for every instance.
        _defaultCulture = culturePorDefecto ?? string.Empty;

        mensajeCulture.Inicializar(idiomasExcluidos, culturePorDefecto);

        return mensajeCulture;
    }
}
