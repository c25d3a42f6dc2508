/*
 * Checks that the culture code "ES-PA " is trimmed, lowercased and hyphen-joined as es_pa, while
 * the language stays uppercase.
 */
using Xunit;

namespace Valvidor.Excepciones.Mensajes.Tests;

public class CultureTests
{
    [Fact]
    public void Culture_NormalizaElCodigo()
    {
        var culture = new Culture("ES-PA ");

        Assert.Equal("es_pa", culture.ObtenerNombre());
        Assert.Equal("ES", culture.ObtenerIdioma());
        // The identifier matches the catalog key format {culture}_{codigo}.
        Assert.Equal("es_pa_TK_AUTENTICO", culture.ObtenerIdentificador("TK_AUTENTICO"));
    }
}
