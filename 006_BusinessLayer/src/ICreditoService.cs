/*
 * Declares credit operations beyond generic CRUD: listings by estado, by trabajador and of credits
 * without cobros fijos, single lookups, and three kinds of change. Patch sets an estado id,
 * UpdateParcial applies a partial DTO and Update applies a full one. All three take a TokenInfo
 * and return a success flag and message.
 */
using Domain;
using BusinessLayer.Generico;
using Domain.DTOs.Credito;

namespace BusinessLayer;

public interface ICreditoService:IGenericService<Credito>
{
    IEnumerable<CreditoSinCobroFijoDTOView> GetAllCreditosSinCobrosFijosAumento(TokenInfo tokenInfo);
    Task<(bool Respuesta, string Mensaje)> Patch(Guid id,Guid idEstado, TokenInfo TokenInfo);
    IEnumerable<CreditoDTOView> GetAllCreditos(TokenInfo tokenInfo, Guid idEstadoCredito);
    Task<CreditoDTOViewBy> GetByTrabajador(TokenInfo tokenInfo, Guid idCredito);
    IEnumerable<CreditoSinCobroFijoDTOView> GetAllCreditosSinCobrosFijos(TokenInfo tokenInfo);
    Task<CreditoDTOViewBy> GetBy(Guid id);
    Task<(bool Respuesta,string Mensaje)> UpdateParcial(Guid id, CreditoParcialDTOEdit creditoDTOEdit, TokenInfo TokenInfo);
    IEnumerable<CreditoDTOViewCardTrabajador> GetByCreditoTrabajador(TokenInfo tokenInfo);
    Task<(bool Respuesta,string Mensaje)> Update(Guid id, CreditoDTOEdit creditoDTOEdit, TokenInfo TokenInfo);
}
