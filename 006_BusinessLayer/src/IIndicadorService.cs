using Domain;
using Domain.DTOs.Indicadores;

namespace BusinessLayer
{
    /// <summary>
    /// Does not extend IGenericService. Every method is a read scoped by the caller's token.
    /// </summary>
    public interface IIndicadorService
    {
        Task<CarteraDTOView> GetCatera(TokenInfo tokenInfo);
        Task<InteresesDTOView> GetIntereses(TokenInfo tokenInfo);
        Task<MontosDTOView> GetMontos(TokenInfo tokenInfo);
        Task<IndicadorEmpresaDTOView> GetEmpresaMaestra(TokenInfo tokenInfo);
    }
}
