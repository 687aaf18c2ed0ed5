/*
 * Adds DTO create and edit for bank accounts, both taking a TokenInfo. It also declares a full
 * view listing, a single view lookup and a separate select-list projection.
 */
using Domain;
using BusinessLayer.Generico;
using Domain.DTOs.CuentaBancaria;

namespace BusinessLayer;

public interface ICuentaBancariaService : IGenericService<CuentaBancaria>
{
    Task Add(CuentaBancariaDTOCreate cuentaBancariaDTOCreate,TokenInfo TokenInfo);
    Task Update(Guid id, CuentaBancariaDTOEdit cuentaBancariaDTOEdit,TokenInfo TokenInfo);
    IEnumerable<CuentaBancariaDTOViewSelect> GetAllSelect(TokenInfo tokenInfo);
    Task<CuentaBancariaDTOView> GetBy(Guid id);
    IEnumerable<CuentaBancariaDTOView> GetAll(TokenInfo tokenInfo);
}
