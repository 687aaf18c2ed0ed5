/*
 * Declares the read side for CobroTrabajador: report queries, tables, cards and payment listings,
 * all returning DTO views rather than entities. Several take a TokenInfo, and some filter by
 * estado, trabajador or sub-empresa ids or by a date range. The payment listings are cut off at a
 * FechaFinal. GetAllCard is the only member declared here that returns a Task.
 * GetAllReporteGeneral and GetAllDeudaReporte take no TokenInfo, and the latter takes a nullable
 * credit state id.
 */
using Domain;
using BusinessLayer.Generico;
using DataLayer;
using Domain.DTOs.Reporte;
using Domain.DTOs.CobroTrabajador;

namespace BusinessLayer;

public interface ICobroTrabajadorService:IGenericService<CobroTrabajador>
{
    IEnumerable<CarteraDeudaTDOViewReporte> GetCarteraDeuda(TokenInfo tokenInfo);
    IEnumerable<CobroPrestamoHistoricoDTOViewReporte> GetPrestamoHistorico(TokenInfo tokenInfo);
    IEnumerable<DeudaSubEmpresaDTOViewReporte> GetDeudaSubEmpresa(TokenInfo tokenInfo);
    IEnumerable<CobrosGeneralDTOViewReporte> GetAllReporteGeneral();
    IEnumerable<CobroDeudaDTOViewReporte> GetAllDeudaReporte(Guid? idEstadoCredito);
    IEnumerable<CobroTrabajadorDTOView> GetAllBY(Guid idTrabajador);
    IEnumerable<CobroTrabajadorTableDTOView> GetAllTable(Guid IdEstado);
    IEnumerable<CobroTrabajadorDTOView> GetAll();
    Task<CobroTrabajadorCardDTOView> GetAllCard(TokenInfo tokenInfo);
    IEnumerable<CobroTrabajadorDTOView> GetAllTrabajador(TokenInfo tokenInfo);
    IEnumerable<CobroTrabajadorDTOPagoIndividualView> GetAllPagoTrabajadorIndividual(DateOnly FechaFinal, Guid Idtrabajador, Guid IdSubEmpresa, TokenInfo tokenInfo);
    IEnumerable<CobroTrabajadorDTOPagoView> GetAllPagoTrabajador(DateOnly FechaFinal, Guid IdSubEmpresa, TokenInfo tokenInfo);
    IEnumerable<CobroTrabajadorDTOViewReporte> GetAllCobroTrabajadoresReporte(Guid? IdEstadoCredito, TokenInfo tokenInfo, DateOnly fechaInicio, DateOnly fechaFinal);
}
