using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using Valvidor.Excepciones.Dominios;

namespace Valvidor.Excepciones.Mensajes.Extensions;

public static class MensajeCultureExtensions
{
    /// <summary>
    /// Esta función registra una inyección de tipo singleton, como una fábrica que devuelve un diccionario con los mensajes.
    /// Los mensajes se cargan por idioma, se puede especificar el idioma a excluir y el idioma por defecto del diccionario.
    /// El tercer parámetro es una lista opcional de idiomas a excluir, tipo "EN".
    /// </summary>
    /// <param name="services"></param>
    /// <param name="culturePorDefecto"></param>
    /// <param name="idiomasExcluidos"></param>
    /// <returns></returns>
    public static IServiceCollection AddManejadorMensajesCulture(this IServiceCollection services,
        string culturePorDefecto, IEnumerable<string>? idiomasExcluidos = null)
    {
        // The factory runs only the first time IMensajeCulture is resolved, so the messages load
        // once for the whole application.
        services.AddSingleton<IMensajeCulture>(_ => MensajeCulture.Build(culturePorDefecto, idiomasExcluidos!));

        return services;
    }
}
