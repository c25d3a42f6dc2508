/*
 * Tests the catalog through dependency injection and through MensajeCulture.Build, which the last
 * test calls with an exclusion list. The tests expect TK_AUTENTICO in es_pa and en_us, and check
 * culture spelling, the default culture, unknown codes, key format and exclusion.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Valvidor.Excepciones.Dominios;
using Valvidor.Excepciones.Mensajes.Extensions;
using Xunit;

namespace Valvidor.Excepciones.Mensajes.Tests;

/// <summary>
/// El catalogo de mensajes es estatico y compartido, por eso estas pruebas estan en una sola clase
/// y no se ejecutan en paralelo entre ellas.
/// </summary>
public class MensajeCultureTests
{
    private const string Espanol = "El token es auténtico.";
    private const string Ingles = "The token is authentic.";

    [Fact]
    public void AddManejadorMensajesCulture_RegistraElCatalogoComoIMensajeCulture()
    {
        using var proveedor = new ServiceCollection()
            .AddManejadorMensajesCulture("es_pa")
            .BuildServiceProvider();

        var mensajes = proveedor.GetRequiredService<IMensajeCulture>();

        // Assert.Same shows that every resolution returns one shared instance.
        Assert.Same(mensajes, proveedor.GetRequiredService<IMensajeCulture>());
        Assert.Equal(Espanol, mensajes.ObtenerMensajePorCodigo("TK_AUTENTICO", "es_pa")?.Mensaje);
    }

    [Fact]
    public void ObtenerMensajePorCodigo_AceptaCualquierEscrituraDeLaCulture()
    {
        // With null! both cultures stay loaded, as the key test below confirms.
        var mensajes = MensajeCulture.Build("es_pa", null!);

        // Hyphen or underscore and any letter case must reach the same en_us entry.
        Assert.Equal(Ingles, mensajes.ObtenerMensajePorCodigo("TK_AUTENTICO", "en-US")?.Mensaje);
        Assert.Equal(Ingles, mensajes.ObtenerMensajePorCodigo("TK_AUTENTICO", "EN_us")?.Mensaje);
    }

    [Fact]
    public void ObtenerMensajePorCodigo_SinCultureUsaLaCulturePorDefecto()
    {
        var mensajes = MensajeCulture.Build("EN-US", null!);

        Assert.Equal(Ingles, mensajes.ObtenerMensajePorCodigo("TK_AUTENTICO", null)?.Mensaje);
        // An empty culture string falls back to the default, just like null.
        Assert.Equal(Ingles, mensajes.ObtenerMensajePorCodigo("TK_AUTENTICO", "")?.Mensaje);
    }

    [Fact]
    public void ObtenerMensajePorCodigo_CodigoDesconocidoDevuelveNull()
    {
        var mensajes = MensajeCulture.Build("es_pa", null!);

        // Unknown codes yield null, which Program.cs turns into its not-found text.
        Assert.Null(mensajes.ObtenerMensajePorCodigo("NO_EXISTE", "es_pa"));
    }

    [Fact]
    public void ObtenerMensajes_TieneUnaClavePorCultureYCodigo()
    {
        var mensajes = MensajeCulture.Build("es_pa", null!);

        Assert.Equal("es_pa", mensajes.ObtenerCulturePorDefecto());
        // Order() sorts the keys, because dictionary enumeration order is not guaranteed.
        Assert.Equal(["en_us_TK_AUTENTICO", "es_pa_TK_AUTENTICO"], mensajes.ObtenerMensajes().Keys.Order());
        Assert.Equal(Espanol, mensajes.ObtenerMensajes()["es_pa_TK_AUTENTICO"].Mensaje);
        Assert.Equal(Ingles, mensajes.ObtenerMensajes()["en_us_TK_AUTENTICO"].Mensaje);
    }

    [Fact]
    public void Build_IdiomaExcluidoQuitaTodosSusMensajes()
    {
        // Excluding en removes every en_us entry, so that lookup returns null rather than the
        // es_pa text.
        var mensajes = MensajeCulture.Build("es_pa", ["en"]);

        Assert.Equal(["es_pa_TK_AUTENTICO"], mensajes.ObtenerMensajes().Keys);
        Assert.Null(mensajes.ObtenerMensajePorCodigo("TK_AUTENTICO", "en_us"));
    }
}
