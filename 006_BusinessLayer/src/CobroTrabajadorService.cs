/*
 * Builds read-only views and reports over worker collection installments (cobros), each read as a
 * projected DTO from the cobro repository and then filtered, grouped and totalled in memory.
 * Monetary fields such as ValorPendiente and MontoCuota are stored encrypted, so every sum
 * decrypts each row with AesEncryption.Decrypt and converts it with ConvertirDecimal.Decimal.
 * MontoCuotaSinIntereses is summed directly. Most methods narrow the rows by credit state through
 * EstadoCreditoEnum.GetId and by the company id parsed from the TokenInfo. The private helpers
 * reduce one group of installments to the amount of its earliest due date.
 */
using AutoMapper;
using DataLayer;
using Domain;
using Domain.DTOs.CobroTrabajador;
using Domain.DTOs.Reporte;
using Domain.Utils;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BusinessLayer.Generico;

namespace BusinessLayer
{
    public class CobroTrabajadorService : GenericService<CobroTrabajador>, ICobroTrabajadorService
    {
        /// <summary>
        /// Used only by GetAllDeudaReporte, where payment details are matched back to installments
        /// to count distinct payments.
        /// </summary>
        private readonly IDetallePagoTrabajadorRepository _detallePagoTrabajadorRepository;
        /// <summary>
        /// The same repository is handed to the GenericService base, so base operations and these
        /// queries act on one store.
        /// </summary>
        private readonly ICobroTrabajadorRepository _cobroTrabajadorRepository;
        private readonly IMapper _mapper;
        private readonly IDetalleConsumoRepository _detalleConsumoRepository;

        public CobroTrabajadorService(IDetalleConsumoRepository detalleConsumoRepository, IDetallePagoTrabajadorRepository detallePagoTrabajadorRepository, ICobroTrabajadorRepository cobroTrabajadorRepository, IMapper mapper) : base(cobroTrabajadorRepository)
        {
            // Stored but not read by any method below.
            _detalleConsumoRepository = detalleConsumoRepository;
            _detallePagoTrabajadorRepository = detallePagoTrabajadorRepository;
            _cobroTrabajadorRepository = cobroTrabajadorRepository;
            _mapper = mapper;
        }

        public IEnumerable<CobroTrabajadorDTOView> GetAll()
        {
            // Materialises every projected installment without filtering by company or state.
            return _cobroTrabajadorRepository.GetAllProjected<CobroTrabajadorDTOView>().ToList();
        }

        /// <summary>
        /// One row per worker holding installments in the given state. The state filter is applied
        /// before ToList, and grouping, decryption and sums run in memory because decryption cannot
        /// be translated into a query. Descriptive fields come from the worker's first row.
        /// DeudaTotal adds the decrypted ValorPendiente of all the worker's rows. MontoProximoPago
        /// only counts Aceptado3Empleado rows, so for any other IdEstado it comes out as 0.
        /// </summary>
        public IEnumerable<CobroTrabajadorTableDTOView> GetAllTable(Guid IdEstado)
        {
            return _cobroTrabajadorRepository.GetAllProjected<CobroTrabajadorTableDTOView>().Where(x=>x.IdEstadoCredito == IdEstado)
            .ToList()
            .GroupBy(x => x.IdTrabajador)
            .Select(group => new CobroTrabajadorTableDTOView
            {
                Id = group.First().Id,
                IdSubEmpresa = group.First().IdSubEmpresa,
                IdEmpresa = group.First().IdEmpresa,
                IdTrabajador = group.Key,
                IdEstadoCredito = group.First().IdEstadoCredito,
                NombreEstadoCredito =group.First().NombreEstadoCredito,
                NombreMunicipio = group.First().NombreMunicipio,
                NombreTrabajador = group.First().NombreTrabajador,
                NombreSubEmpresa = group.First().NombreSubEmpresa,
                NombreEmpresaMaestra = group.First().NombreEmpresaMaestra,

                DeudaTotal = group.Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.ValorPendiente))),
                MontoProximoPago = CalcularMontoProximoPago(group),
                FechaCobro = group.First().FechaCobro
            })
            .ToList();
        }
        /// <summary>
        /// Every installment of one worker in every state, ordered by due date and then by
        /// installment number, so a schedule reads in payment order.
        /// </summary>
        public IEnumerable<CobroTrabajadorDTOView> GetAllBY(Guid idTrabajador)
        {
            return _cobroTrabajadorRepository.GetAllProjected<CobroTrabajadorDTOView>()
                .Where(x => x.IdTrabajador == idTrabajador)
                .OrderBy(x => x.FechaCobro).ThenBy(x => x.NumCuota).ToList();
        }
        /// <summary>
        /// Summary card for the worker whose id is in tokenInfo.IdTra; Guid.Parse throws if that
        /// string is not a valid GUID. Rows in the Cancelado1Empleado state are excluded before
        /// loading. The result is null when the worker has no such rows, because FirstOrDefault on
        /// an empty sequence of cards gives null.
        /// </summary>
        public async Task<CobroTrabajadorCardDTOView> GetAllCard( TokenInfo tokenInfo)
        {
            var cobrosTrabajador = await _cobroTrabajadorRepository.GetAllProjected<CobroTrabajadorCardDTOView>().Where(x => x.IdTrabajador == Guid.Parse(tokenInfo.IdTra) && x.IdEstadoCredito != EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro)).ToListAsync();

            if(cobrosTrabajador == null){
return null;
            }
              // Calcular la deuda total y datos del primer elemento
    var deudaTotal = cobrosTrabajador.Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.ValorPendiente)));

            // One card is built per due date and only the earliest is kept. Example: pending 100
            // and 50 on the earlier date and 80 on a later one give MontoProximoPago 150 and
            // DeudaTotal 230.
            var primerElemento = cobrosTrabajador.GroupBy(x => x.FechaCobro)
                        .Select(group => new CobroTrabajadorCardDTOView
                        {
                            FechaCobro = group.FirstOrDefault().FechaCobro,
                            MontoProximoPago = group.Sum(det => ConvertirDecimal.Decimal(AesEncryption.Decrypt(det.ValorPendiente))),
                            DeudaTotal = deudaTotal,
                            Id =group.FirstOrDefault().Id,
                            IdSubEmpresa = group.FirstOrDefault().IdSubEmpresa,
                            IdEmpresa = group.FirstOrDefault().IdEmpresa,
                            IdTrabajador = group.FirstOrDefault().IdTrabajador,
                            IdEstadoCredito = group.FirstOrDefault().IdEstadoCredito,
                            NombreEstadoCredito =group.FirstOrDefault().NombreEstadoCredito,
                            NombreSubEmpresa = group.FirstOrDefault().NombreSubEmpresa,
                            NombreEmpresaMaestra = group.FirstOrDefault().NombreEmpresaMaestra
                           
                        })
                        .OrderBy(group => group.FechaCobro)
                        .FirstOrDefault();


return primerElemento;
        }
        /// <summary>
        /// Only the token worker's Aceptado3Empleado installments, ordered like GetAllBY; rows in
        /// any other state are left out.
        /// </summary>
        public IEnumerable<CobroTrabajadorDTOView> GetAllTrabajador(TokenInfo tokenInfo)
        {
            return _cobroTrabajadorRepository.GetAllProjected<CobroTrabajadorDTOView>()
                .Where(x => x.IdTrabajador == Guid.Parse(tokenInfo.IdTra) && x.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Aceptado3Empleado, EnumTipoAplicacion.Cobro))
                .OrderBy(x => x.FechaCobro).ThenBy(x => x.NumCuota).ToList();
        }
        /// <summary>
        /// Aceptado3Empleado installments of one sub-company in the token's company that fall due
        /// on or before FechaFinal. Earlier, overdue installments are included as well, since there
        /// is no lower date bound.
        /// </summary>
        public IEnumerable<CobroTrabajadorDTOPagoView> GetAllPagoTrabajador(DateOnly FechaFinal, Guid IdSubEmpresa, TokenInfo tokenInfo)
        {
            return _cobroTrabajadorRepository.GetAllProjected<CobroTrabajadorDTOPagoView>().Where(x => x.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Aceptado3Empleado, EnumTipoAplicacion.Cobro) && x.IdSubEmpresa == IdSubEmpresa && x.IdEmpresa == Guid.Parse(tokenInfo.IdEm) && x.FechaCobro <= FechaFinal).ToList();
        }
        /// <summary>
        /// Same selection as GetAllPagoTrabajador, narrowed further to a single worker.
        /// </summary>
        public IEnumerable<CobroTrabajadorDTOPagoIndividualView> GetAllPagoTrabajadorIndividual(DateOnly FechaFinal, Guid Idtrabajador, Guid IdSubEmpresa, TokenInfo tokenInfo)
        {
            return _cobroTrabajadorRepository.GetAllProjected<CobroTrabajadorDTOPagoIndividualView>().Where(x => x.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Aceptado3Empleado, EnumTipoAplicacion.Cobro) && x.IdTrabajador == Idtrabajador && x.IdSubEmpresa == IdSubEmpresa && x.IdEmpresa == Guid.Parse(tokenInfo.IdEm) && x.FechaCobro <= FechaFinal).ToList();
        }
        /// <summary>
        /// Both date bounds are inclusive and compare FechaCobro. The query stays unexecuted until
        /// ToList, so the optional state filter is added to the same ordered query.
        /// </summary>
        public IEnumerable<CobroTrabajadorDTOViewReporte> GetAllCobroTrabajadoresReporte(Guid? IdEstadoCredito, TokenInfo tokenInfo, DateOnly fechaInicio, DateOnly fechaFinal)
        {
            var query = _cobroTrabajadorRepository.GetAllProjected<CobroTrabajadorDTOViewReporte>()
                .Where(x=>x.IdEmpresa == Guid.Parse(tokenInfo.IdEm) && x.FechaCobro >= fechaInicio && x.FechaCobro <= fechaFinal).OrderBy(x=> x.FechaCreacion);

            // With no state given, rows of every state in the range are returned.
            if (IdEstadoCredito.HasValue)
            {
                // Filtering an ordered query keeps the FechaCreacion order.
                return query.Where(x => x.IdEstadoCredito == IdEstadoCredito).ToList();
            }

            return query.ToList();
        }
        
        /// <summary>
        /// Loan history per sub-company, built from non-fixed rows (CobroFijo false) of the token's
        /// company. CapitalPrestado adds MontoCuotaSinIntereses. cantidadDesembolso counts distinct
        /// IdDetalleconsumo values, one per disbursed credit.
        /// </summary>
        public IEnumerable<CobroPrestamoHistoricoDTOViewReporte> GetPrestamoHistorico(TokenInfo tokenInfo)
        {
            return _cobroTrabajadorRepository.GetAllProjected<CobroPrestamoHistoricoDTOViewReporte>().Where(x => x.IdEmpresa == Guid.Parse(tokenInfo.IdEm) && x.CobroFijo == false).ToList()
                .GroupBy(x => x.IdSubEmpresa)
            .Select(group => {
                var cobro = new CobroPrestamoHistoricoDTOViewReporte();
                cobro.NombreSubEmpresa = group.First().NombreSubEmpresa;
                cobro.CapitalPrestado = group.Where(x=> x.CobroFijo == false).Sum(x=> x.MontoCuotaSinIntereses);
                cobro.cantidadDesembolso = group.GroupBy(x=> x.IdDetalleconsumo).Count();
                // prestamosActivos counts distinct workers of this sub-company with any row not in
                // Cancelado1Empleado, fixed rows included. It issues a separate repository query
                // for each sub-company group.
                cobro.prestamosActivos = _cobroTrabajadorRepository.GetAll().Where(x => x.IdEmpresa == Guid.Parse(tokenInfo.IdEm) && x.IdEstadoCredito != EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro) && x.IdSubEmpresa == group.First().IdSubEmpresa).GroupBy(x => x.IdTrabajador).Count();
                
                return cobro;
            })
            .ToList();
        }

        public IEnumerable<CarteraDeudaTDOViewReporte> GetCarteraDeuda(TokenInfo tokenInfo)
        {
            // All of the company's installments are loaded once; the per-credit breakdown below
            // works on this list.
            var consulta = _cobroTrabajadorRepository.GetAllProjected<CarteraDeudaTDOViewReporte>()
        .Where(x=> x.IdEmpresa == Guid.Parse(tokenInfo.IdEm)).ToList();
            // Today is captured once, so every aging bucket of every credit measures against the
            // same day.
            DateOnly fechaHoy = DateOnly.FromDateTime(DateTime.Now);

           // One portfolio row per credit (IdDetalleconsumo). FechaVencimiento is the latest due
           // date among the credit's installments.
           return consulta
        .GroupBy(x => x.IdDetalleconsumo)
        .Select(group => {
            var g = new CarteraDeudaTDOViewReporte
            {
                NombreSubEmpresa = group.First().NombreSubEmpresa,
                  DocumentoTrabajador = group.First().DocumentoTrabajador,
                            NombreTrabajador = group.First().NombreTrabajador,
                            numeroCredito = group.First().numeroCredito,
                            FechaDesembolso = group.First().FechaDesembolso,
                             FechaVencimiento = group.Max(x => x.FechaCobro),
            };
            // Dias is whole days elapsed since disbursement, measured from the current moment
            // rather than from fechaHoy.
            var diferencia = DateTime.Now - group.First().FechaDesembolso;
            g.Dias = diferencia.Days;
            // Paid and pending counts split the credit's installments on Cancelado1Empleado; every
            // other state counts as pending.
            g.CantCuotasPagadas = group.Where(x => x.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro)).Count();
            g.CantCuotasPendientes = group.Where(x => x.IdEstadoCredito != EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro)).Count();
            // Interest is the decrypted total of non-fixed installments minus their principal.
            // Example: a quota of 110 with 100 principal adds 10.
            g.InteresesGenerados = group.Where(x=>x.CobroFijo == false).Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota))) - group.Where(x => x.CobroFijo == false).Sum(x => x.MontoCuotaSinIntereses);
            // Principal of every non-fixed installment, whatever its state, paid ones included.
            g.SaldoCapital = group.Where(x => x.CobroFijo == false).Sum(x => x.MontoCuotaSinIntereses);
            // CostosAsociados holds only fixed charges (CobroFijo true), kept apart from capital
            // and interest.
            g.CostosAsociados = group.Where(x => x.CobroFijo == true).Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota)));
            // Aging buckets count unpaid installments by days past due (fechaHoy minus
            // FechaCobro). The buckets run 1–30, 31–60, 61–90, 91–180 and 181–360, so rows due
            // today or later and rows more than 360 days late fall into none. Example: an unpaid
            // quota due 45 days ago goes to Dias60.
            g.Dias30 = group.Where(x=> x.IdEstadoCredito != EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro)).Where(x => ( fechaHoy.DayNumber - x.FechaCobro.DayNumber) <= 30 && (fechaHoy.DayNumber - x.FechaCobro.DayNumber) >= 1).Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota)));
            g.Dias60 = group.Where(x=> x.IdEstadoCredito != EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro)).Where(x =>( fechaHoy.DayNumber - x.FechaCobro.DayNumber) <= 60 && (fechaHoy.DayNumber - x.FechaCobro.DayNumber) >= 31).Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota)));
            g.Dias90 = group.Where(x=> x.IdEstadoCredito != EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro)).Where(x => (fechaHoy.DayNumber - x.FechaCobro.DayNumber) <= 90 && (fechaHoy.DayNumber - x.FechaCobro.DayNumber) >= 61).Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota)));
            g.Dias180 = group.Where(x=> x.IdEstadoCredito != EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro)).Where(x => (fechaHoy.DayNumber - x.FechaCobro.DayNumber) <= 180 && (fechaHoy.DayNumber - x.FechaCobro.DayNumber) >= 91).Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota)));
            g.Dias360 = group.Where(x=> x.IdEstadoCredito != EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro)).Where(x => (fechaHoy.DayNumber - x.FechaCobro.DayNumber) <= 360 && (fechaHoy.DayNumber - x.FechaCobro.DayNumber) >= 181).Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota)));
            return g;
        })
        .ToList();
        }

        /// <summary>
        /// Debt per sub-company of the token's company, with rows in Cancelado1Empleado dropped in
        /// the query.
        /// </summary>
        public IEnumerable<DeudaSubEmpresaDTOViewReporte> GetDeudaSubEmpresa(TokenInfo tokenInfo)
        {
            var consulta = _cobroTrabajadorRepository.GetAllProjected<DeudaSubEmpresaDTOViewReporte>()
                .Where(x=> x.IdEstadoCredito != EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro) && x.IdEmpresa == Guid.Parse(tokenInfo.IdEm)).ToList();
            
            
            // Loaded but not read in the calculation below.
            var detallePagos = _detallePagoTrabajadorRepository.GetAll().ToList();

            // Only Liquidado4Empleado and Aceptado3Empleado rows are kept. Each sub-company then
            // splits into capital, fixed charges, and interest computed as the decrypted quota
            // total minus principal.
            return consulta
            .Where(x => x.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Liquidado4Empleado, EnumTipoAplicacion.Cobro) || x.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Aceptado3Empleado, EnumTipoAplicacion.Cobro))
                .GroupBy(x => x.IdSubEmpresa)
                .Select(group => {
                    return new DeudaSubEmpresaDTOViewReporte
                    {
                        NombreSubEmpresa = group.First().NombreSubEmpresa,
                        CapitalDeuda = group.Where(x=> x.CobroFijo == false).Sum(x => x.MontoCuotaSinIntereses),
                        CostoAdicionales = group.Where(x => x.CobroFijo == true).Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota))),
                        DeudaIntereses = group.Where(x=> x.CobroFijo == false).Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota)))- group.Where(x=> x.CobroFijo == false).Sum(x => x.MontoCuotaSinIntereses),
                    };
                })
                .ToList();
        }

        /// <summary>
        /// Debt per worker across all companies, because no token filter is applied. If
        /// idEstadoCredito equals the Liquidado4Empleado id, liquidated rows are reported. Any
        /// other value, null included, reports Aceptado3Empleado rows.
        /// </summary>
        public IEnumerable<CobroDeudaDTOViewReporte> GetAllDeudaReporte(Guid? idEstadoCredito)
        {
            var cobros = _cobroTrabajadorRepository.GetAllProjected<CobroDeudaDTOViewReporte>()
                .Where(x => x.IdEstadoCredito != EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro)).ToList();

            // Read but not used by either branch.
            var datos = _cobroTrabajadorRepository.GetAllProjected<CobroDeudaDTOViewReporte>()
                .Where(x => x.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro)).ToList();

            if (idEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Liquidado4Empleado, EnumTipoAplicacion.Cobro))
            {
                // Payment details are loaded once so the per-worker count below runs in memory.
                var detallePagos = _detallePagoTrabajadorRepository.GetAll().ToList();
                // In this branch ValorCuota and DeudaTotal are both the full decrypted total of
                // the worker's liquidated rows. CantCuotas and ValorDesembolso prefer a non-fixed
                // row; CantCuotas falls back to a fixed row, or the type default when there is
                // none. PagosPendientes counts distinct IdPagoTrabajador values among this
                // worker's payment details that point at one of the group's installments.
                return cobros.Where(x => x.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Liquidado4Empleado, EnumTipoAplicacion.Cobro))
                    .GroupBy(x => x.IdTrabajador)
                    .Select(group => new CobroDeudaDTOViewReporte
                    {
                        Id = group.First().Id,
                        IdSubEmpresa = group.First().IdSubEmpresa,
                        DocumentoTrabajador = group.First().DocumentoTrabajador,
                        IdTrabajador = group.Key,
                        IdEstadoCredito = group.First().IdEstadoCredito,
                        NombreTrabajador = group.First().NombreTrabajador,
                        NombreSubEmpresa = group.First().NombreSubEmpresa,
                        ValorDesembolso = group.Where(x => x.CobroFijo == false).Select(x => x.ValorDesembolso).FirstOrDefault(),
                        ValorCuota = group.Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota))),
                        DeudaTotal = group.Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota))),
                        CantCuotas = group.Any(x => x.CobroFijo == false)
                            ? group.Where(x => x.CobroFijo == false).Select(x => x.CantCuotas).First()
                            : group.Where(x => x.CobroFijo == true).Select(x => x.CantCuotas).FirstOrDefault(),
                        DeudaIntereses = group.Where(x => x.CobroFijo == false).Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota))) - group.Where(x => x.CobroFijo == false).Sum(x => x.MontoCuotaSinIntereses),
                        DeudaCobroFijo = group.Where(x => x.CobroFijo == true).Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota))),
                        FechaDesembolso = group.First().FechaDesembolso,
                        PagosPendientes = detallePagos.Where(dp => dp.IdTrabajador == group.Key
                                && group.Any(g => g.Id == dp.IdCobroTrabajador)).GroupBy(dp => dp.IdPagoTrabajador).Count(),
                    })
                    .ToList();
            }
            // Accepted branch: ValorCuota is only the earliest due date's total
            // (CalcularMontoProximoPago2), while DeudaTotal adds all the worker's accepted quotas.
            // CantCuotas and ValorDesembolso come from the first non-fixed row, or else from the
            // first fixed row.
            return cobros.Where(x => x.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Aceptado3Empleado, EnumTipoAplicacion.Cobro))
            .GroupBy(x => x.IdTrabajador)
            .Select(group => new CobroDeudaDTOViewReporte
            {
                Id = group.First().Id,
                IdSubEmpresa = group.First().IdSubEmpresa,
                DocumentoTrabajador = group.First().DocumentoTrabajador,
                IdTrabajador = group.Key,
                IdEstadoCredito = group.First().IdEstadoCredito,
                NombreTrabajador = group.First().NombreTrabajador,
                NombreSubEmpresa = group.First().NombreSubEmpresa,
                CantCuotas = group.Any(x => x.CobroFijo == false) ? group.Where(x => x.CobroFijo == false).Select(x => x.CantCuotas).First() : group.Where(x => x.CobroFijo == true).Select(x => x.CantCuotas).FirstOrDefault(),
                ValorDesembolso = group.Any(x => x.CobroFijo == false) ? group.Where(x => x.CobroFijo == false).Select(x => x.ValorDesembolso).First() : group.Where(x => x.CobroFijo == true).Select(x => x.ValorDesembolso).FirstOrDefault(),
                ValorCuota = CalcularMontoProximoPago2(group),
                DeudaTotal = group.Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota))),
                DeudaIntereses = group.Where(x => x.CobroFijo == false).Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota)))- group.Where(x => x.CobroFijo == false).Sum(x => x.MontoCuotaSinIntereses),
                DeudaCobroFijo = group.Where(x => x.CobroFijo == true).Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota))),
                FechaDesembolso = group.First().FechaDesembolso
            })
            .ToList();
        }

        /// <summary>
        /// General report with one row per credit, covering installments in the Cancelado1Empleado,
        /// Liquidado4Empleado and Aceptado3Empleado states.
        /// </summary>
        public IEnumerable<CobrosGeneralDTOViewReporte> GetAllReporteGeneral()
        {
            var cobros = _cobroTrabajadorRepository.GetAllProjected<CobrosGeneralDTOViewReporte>()
                .Where(x => x.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro)
                || x.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Liquidado4Empleado, EnumTipoAplicacion.Cobro)
                || x.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Aceptado3Empleado, EnumTipoAplicacion.Cobro)).ToList();

            // Paid installments, which supply the Recaudado sum of each credit.
            var datos = _cobroTrabajadorRepository.GetAllProjected<CobrosGeneralDTOViewReporte>()
                .Where(x => x.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro)).ToList();

            // Groups are built from non-fixed rows only, so DeudaCobroFijo searches the full
            // cobros list by IdDetalleconsumo to find the credit's unpaid fixed charges.
            // ValorDesembolso adds the principal of every non-fixed row in the three states.
            // DeudaTotal excludes paid rows. Estado is Abierto while any row is Aceptado3Empleado,
            // or Liquidado4Empleado with a positive decrypted ValorPendiente. Otherwise it is
            // Cerrado.
            var resultado = cobros
            .Where(c => c.CobroFijo == false)
            .GroupBy(x => x.IdDetalleconsumo)
            .Select(group => new CobrosGeneralDTOViewReporte
            {
                Id = group.First().Id,
                IdSubEmpresa = group.First().IdSubEmpresa,
                DocumentoTrabajador = group.First().DocumentoTrabajador,
                CantCuotas = group.Any(x => x.CobroFijo == false)
                            ? group.Where(x => x.CobroFijo == false).Select(x => x.CantCuotas).First()
                            : group.Where(x => x.CobroFijo == true).Select(x => x.CantCuotas).FirstOrDefault(),
                IdEstadoCredito = group.First().IdEstadoCredito,
                NombreTrabajador = group.First().NombreTrabajador,
                NombreSubEmpresa = group.First().NombreSubEmpresa,
                ValorDesembolso = group.Sum(x=> x.MontoCuotaSinIntereses),
                DeudaCobroFijo = cobros.Where(d => d.IdDetalleconsumo == group.Key && d.IdEstadoCredito != EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro) && d.CobroFijo == true).Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota))),
                ValorCuota = CalcularMontoProximoPago3(group),
                DeudaTotal = group.Where(d => d.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Aceptado3Empleado, EnumTipoAplicacion.Cobro) || d.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Liquidado4Empleado, EnumTipoAplicacion.Cobro)).Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota))),
                DeudaIntereses = group.Where(x => x.CobroFijo == false).Sum(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.MontoCuota))) - group.Where(x => x.CobroFijo == false).Sum(x => x.MontoCuotaSinIntereses),
                Recaudado = datos.Where(d => d.IdDetalleconsumo == group.Key && d.CobroFijo == false && d.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro)).Sum(d => ConvertirDecimal.Decimal(AesEncryption.Decrypt(d.MontoCuota))),
                Estado = !cobros.Any(d => d.IdTrabajador == group.First().IdTrabajador) ?  "No liquidado" : group.Any(d => d.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Aceptado3Empleado, EnumTipoAplicacion.Cobro) || (d.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Liquidado4Empleado, EnumTipoAplicacion.Cobro) && ConvertirDecimal.Decimal(AesEncryption.Decrypt(d.ValorPendiente)) > 0)) ? "Abierto" : "Cerrado",
                FechaDesembolso = group.First().FechaDesembolso
            })
            .ToList();

            // Computed but not returned or read.
            var conteoTrabajadores = resultado.Count();

            return resultado;
        }

        // Método auxiliar para calcular el monto total del próximo pago
        private decimal CalcularMontoProximoPago(IGrouping<Guid, CobroTrabajadorTableDTOView> group)
        {
            // Only Aceptado3Empleado rows count, and the earliest date's ValorPendiente is summed.
            // With no accepted rows FirstOrDefault yields 0.
            return group
                .Where(det => det.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Aceptado3Empleado, EnumTipoAplicacion.Cobro))
                .GroupBy(det => det.FechaCobro) // Agrupar por fecha de cobro
                .OrderBy(g => g.Key) // Ordenar por fecha, de más próxima a más lejana
                .Select(g => g.Sum(cobro => ConvertirDecimal.Decimal(AesEncryption.Decrypt(cobro.ValorPendiente))))
                .FirstOrDefault(); // Sumar valores de la fecha más próxima
        }

        /// <summary>
        /// Every state except Cancelado1Empleado counts. It sums MontoCuota, not ValorPendiente,
        /// for the earliest due date. Example: quotas of 60 and 40 on the earliest date give 100;
        /// an empty filter gives 0.
        /// </summary>
        private decimal CalcularMontoProximoPago2(IGrouping<Guid, CobroDeudaDTOViewReporte> group)
        {
            return group
                .Where(det => det.IdEstadoCredito != EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro))
                .GroupBy(det => det.FechaCobro) // Agrupar por fecha de cobro
                .OrderBy(g => g.Key) // Ordenar por fecha, de más próxima a más lejana
                .Select(g => g.Sum(cobro => ConvertirDecimal.Decimal(AesEncryption.Decrypt(cobro.MontoCuota))))
                .FirstOrDefault(); // Sumar valores de la fecha más próxima
        }

        /// <summary>
        /// Same rule as CalcularMontoProximoPago2, applied to a credit group from the general
        /// report.
        /// </summary>
        private decimal CalcularMontoProximoPago3(IGrouping<Guid, CobrosGeneralDTOViewReporte> group)
        {
            return group
                .Where(det => det.IdEstadoCredito != EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro)).GroupBy(det => det.FechaCobro) // Agrupar por fecha de cobro
                .OrderBy(g => g.Key).Select(g => g.Sum(cobro => ConvertirDecimal.Decimal(AesEncryption.Decrypt(cobro.MontoCuota))))
                .FirstOrDefault(); // Sumar valores de la fecha más próxima
        }

        // Método auxiliar para calcular el valor pagado de los cobros cancelados
        private decimal ValorPagado(IGrouping<Guid, CobroDeudaDTOViewReporte> group)
        {
            // Takes the group's Cancelado1Empleado rows, subgroups them by worker and returns the
            // decrypted MontoCuota total of the lowest worker id, or 0 when there are none. It is
            // not called by any method here.
            return group
                .Where(det => det.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Cancelado1Empleado, EnumTipoAplicacion.Cobro))
                .GroupBy(det => det.IdTrabajador) // Agrupar por trabajador
                .OrderBy(g => g.Key) // Ordenar por trabajador
                .Select(g => g.Sum(cobro => ConvertirDecimal.Decimal(AesEncryption.Decrypt(cobro.MontoCuota))))
                .FirstOrDefault(); // Sumar valores del primer trabajador
        }

         // Método auxiliar para calcular el monto del próximo pago de los cobros liquidados
        private decimal CalcularMontoProximoPagoliquidado(IGrouping<Guid, CobroDeudaDTOViewReporte> group)
        {
            // Earliest due date's MontoCuota total among Liquidado4Empleado rows, or 0 if the
            // group has none. It is not called by any method here.
            return group
                .Where(det => det.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Liquidado4Empleado, EnumTipoAplicacion.Cobro))
                .GroupBy(det => det.FechaCobro) // Agrupar por fecha de cobro
                .OrderBy(g => g.Key) // Ordenar por fecha, de más próxima a más lejana
                .Select(g => g.Sum(cobro => ConvertirDecimal.Decimal(AesEncryption.Decrypt(cobro.MontoCuota))))
                .FirstOrDefault(); // Sumar valores de la fecha más próxima
        }
    }
}
