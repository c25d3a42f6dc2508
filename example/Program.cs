/*
 * Builds a container whose catalog defaults to es_pa, looks up the code given as the first
 * argument, and prints its text.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Valvidor.Excepciones.Dominios;
using Valvidor.Excepciones.Mensajes.Extensions;

// Uso: dotnet run --project example -- CODIGO [CULTURE]
var proveedor = new ServiceCollection()
    .AddManejadorMensajesCulture("es_pa")
    .BuildServiceProvider();

var mensajes = proveedor.GetRequiredService<IMensajeCulture>();

// A missing second argument passes null, so the default culture applies.
var mensaje = mensajes.ObtenerMensajePorCodigo(args[0], args.Length > 1 ? args[1] : null);

Console.WriteLine(mensaje?.Mensaje ?? $"No se encontró un mensaje para el código '{args[0]}'.");
