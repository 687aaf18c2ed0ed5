/*
 * Handles the credit workflow: state changes and approval by company staff, partial rate edits,
 * and read views for workers and companies. Patch and Update first confirm, through a projected
 * query, that the credit belongs to the token's company. When Update moves a credit into a fixed
 * approval state id, it checks the limit against the worker's salary and the master company's
 * percentage. It then encrypts the amounts and the daily rate and sends a notification mail
 * through the template repository. Worker views take the worker id from the token, and company
 * lists filter by the token's company.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;
using Domain.DTOs.Credito;
using Domain.DTOs.Email;
using Domain.DTOs.Estado;
using Domain.Utils;
using Microsoft.Extensions.Configuration;
using Microsoft.EntityFrameworkCore;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
namespace BusinessLayer
{
    public class CreditoService : GenericService<Credito>, ICreditoService
    {
        private IConfiguration _configuration;
        private readonly ISolicitudRepository _solicitudRepository;
        private readonly ICorreoPlantillaRepository _correoPlantillaRepository;
        private readonly ITrabajadorRepository _trabajadorRepository;
        private readonly IEmpresaMaestraRepository _empresaMaestraRepository;
        private readonly IEstadoCreditoRepository _estadoCreditoRepository;
        private readonly ITasaInteresRepository _tasaInteresRepository;
        private readonly ICreditoRepository _creditoRepository;
        private readonly IMapper _mapper;
        private readonly ICapitalInversionRepository _capitalInversionRepository;

        public CreditoService(ICorreoPlantillaRepository correoPlantillaRepository, ISolicitudRepository solicitudRepository, ICapitalInversionRepository capitalInversionRepository, ITrabajadorRepository trabajadorRepository, IEmpresaMaestraRepository empresaMaestraRepository, ITasaInteresRepository tasaInteresRepository, ICreditoRepository creditoRepository, IMapper mapper, IEstadoCreditoRepository estadoCreditoRepository) : base(creditoRepository)
        {
            _correoPlantillaRepository = correoPlantillaRepository;
            _solicitudRepository = solicitudRepository;
            _capitalInversionRepository = capitalInversionRepository;
            _trabajadorRepository = trabajadorRepository;
            _empresaMaestraRepository = empresaMaestraRepository;
            _creditoRepository = creditoRepository;
            _tasaInteresRepository = tasaInteresRepository;
            _mapper = mapper;


        }

        public async Task<(bool res, string resultado)> Patch(Guid id, Guid idEstado, TokenInfo TokenInfo)
        {
            var resultado = await _creditoRepository.GetById(id);
            // The entity is loaded first. A second query over CreditoDTOView then checks that this
            // id carries the token's company, and a credit of another company is reported as not
            // found.
            if (resultado == null || !_creditoRepository
                .GetAllProjected<CreditoDTOView>()
                .Where(x => x.Id == id && x.IdEmpresa == Guid.Parse(TokenInfo.IdEm))
                .Any())
            {

                return (false, "No se encontro el Credito");

            }
            // The credit's state is saved before the linked request is touched, so a failure while
            // updating the request leaves the credit already changed.
            resultado.IdEstadoCredito = idEstado;
            await _creditoRepository.Update(resultado);

            // Only this state id also moves the Solicitud behind the credit to a fixed request
            // state. Any other id changes the credit alone.
            if (idEstado == Guid.Parse("e626ea69-e995-4162-be9a-905316714781"))
            {
                var solicitud = await _solicitudRepository.GetById(resultado.IdSolicitud);
                solicitud.IdEstadoSolicitud = Guid.Parse("e626ea69-e995-4462-be9a-905326714780");
                await _solicitudRepository.Update(solicitud);
            }

            return (true, "Actualizado con exito");
        }

        public async Task<(bool res, string resultado)> Update(Guid id, CreditoDTOEdit creditoDTOEdit, TokenInfo TokenInfo)
        {
            try
            {

                var resultado = await _creditoRepository.GetById(id);
                if (resultado == null || !_creditoRepository
                    .GetAllProjected<CreditoDTOView>()
                    .Where(x => x.Id == id && x.IdEmpresa == Guid.Parse(TokenInfo.IdEm))
                    .Any())
                {
                    return (false, "No se encontro el Credito");
                }
                // Map(source, destination) fills and returns the loaded entity, so resulMap and
                // resultado are one object and the state tested next comes from the DTO.
                var resulMap = _mapper.Map(creditoDTOEdit, resultado);
                BodyPlantilla body = new BodyPlantilla();
                // Only a move into this state runs the approval checks and sets the amounts. Any
                // other update goes straight to the audit fields and the mail.
                if (resulMap.IdEstadoCredito == Guid.Parse("e626ea69-e915-5462-be9a-905326714782"))
                {

                    List<Credito> resultCapital = await _creditoRepository.GetAll().Where(x => x.IdEstadoCredito == Guid.Parse("e626ea69-e915-5462-be9a-905326714782") && x.IdCapitalInversion == resulMap.IdCapitalInversion).ToListAsync();
                    var cupoPrestado = resultCapital
                        .Sum(x =>
                        {
                            return decimal.TryParse(AesEncryption.Decrypt(x.CupoAprobado), out decimal cupoAprobadoDecimal) ? cupoAprobadoDecimal : decimal.Zero;
                        });
                    // Only an active rate with the DTO's id is accepted. The checks below run in
                    // the order master company, rate, worker, and the first missing one decides
                    // the message.
                    TasaInteres dataInteres = await _tasaInteresRepository.GetAll().Where(x => x.Id == creditoDTOEdit.IdTasaInteres && x.Estado == true).FirstOrDefaultAsync();
                    EmpresaMaestra empresaMaestra = await _empresaMaestraRepository.GetById(Guid.Parse(TokenInfo.IdEm));

                    Trabajador trabajador = await _trabajadorRepository.GetById(resultado.IdTrabajador);
                    if (empresaMaestra == null)
                    {
                        return (false, "verifica Empresa Maestra");
                    }

                    if (dataInteres == null)
                    {
                        return (false, "No Cuentas con tasa de interes activas");

                    }
                    if (trabajador == null)
                    {
                        return (false, "verifica Trabajador");
                    }

                    // The ceiling is the salary times the company percentage over 100: a salary of
                    // 2000 with ProcMaxPrestamo 40 gives 800, so an approved 900 is refused with
                    // 800 in the message.
                    var montoMaximo = trabajador.SalarioDevengado * empresaMaestra.ProcMaxPrestamo / 100m;
                    // The mapped CupoAprobado is decrypted before parsing, so it must hold
                    // ciphertext at this point. Text that does not parse ends the update before
                    // anything is saved.
                    if (!decimal.TryParse(AesEncryption.Decrypt(resulMap.CupoAprobado), NumberStyles.Any, CultureInfo.InvariantCulture, out var cupoAprobado))
                    {
                        return (false, "El valor del cupo aprobado no pudo ser convertido a decimal. Verifique que el formato sea correcto y que los datos estén intactos.");

                    }
                    if (cupoAprobado > montoMaximo)
                    {
                        return (false, $"El Cupo Aprobado no puede exceder el valor de ${montoMaximo} ");
                    }
                    // The mail gets the unrounded value formatted in the server's culture. The
                    // stored value is rounded to two places and formatted invariantly.
                    body.CupoAprobado = cupoAprobado.ToString();
                    resulMap.CupoAprobado = AesEncryption.Encrypt(Math.Round(cupoAprobado, 2).ToString(CultureInfo.InvariantCulture));
                    // The active daily rate is copied into the credit, rounded to six places, so
                    // later edits of that TasaInteres row leave this credit's stored rate as it
                    // is.
                    resulMap.PorcTasaInteres = AesEncryption.Encrypt(Math.Round(dataInteres.PorcentajeDiario, 6).ToString());


                    resulMap.FechaVencimiento = creditoDTOEdit.FechaVencimiento;
                    // Copying the ciphertext resets the available amount to the full approved
                    // limit on approval.
                    resulMap.CupoDisponible = resulMap.CupoAprobado;
                    // Uses the server's local date, not UTC.
                    resulMap.FechaAprobacion = DateOnly.FromDateTime(System.DateTime.Now);
                    resulMap.FechaCorte = creditoDTOEdit.FechaCorte;

                    body.IdTrabajador = trabajador.Id;

                }
                resulMap.CantCuotas = resulMap.CantCuotas;
                // The approving user is recorded on every update, not only on approval.
                resulMap.IdUsuarioAprueba = Guid.Parse(TokenInfo.IdUs);
                resulMap.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);



                // The change goes to the repository before the mail is sent, so a mail failure
                // still returns false through the catch.
                await _creditoRepository.Update(resulMap);

                // Outside the approval branch, the body carries only this mail type. The anonymous
                // object hands the credit's current state id to the template repository.
                body.IdTipoCorreo = EnumTipoCorreoMapping.GetId(EnumTipoCorreo.CambioCredito);
                await _correoPlantillaRepository.EnvioMail(body, new { estadoCredito = resulMap.IdEstadoCredito });

                return (true, "Actualizado con exito");

            }
            catch (Exception ex)
            {
                return (false, "Error al Actualiza Credito" + ex.Message.ToString());
            }



        }

        public async Task<(bool res, string mesaje)> UpdateParcial(Guid id, CreditoParcialDTOEdit creditoDTOEdit, TokenInfo TokenInfo)
        {

            var resultado = await _creditoRepository.GetById(id);

            // Maps the partial DTO onto the loaded credit. An unknown or inactive rate returns
            // before anything is saved.
            var resulMap = _mapper.Map(creditoDTOEdit, resultado);
            TasaInteres dataInteres = await _tasaInteresRepository.GetAll().Where(x => x.Id == creditoDTOEdit.IdTasaInteres && x.Estado == true).FirstOrDefaultAsync();
            if (dataInteres == null)
            {
                return (false, "No Cuentas con tasa de interes activas");
            }

            // Rounded to five places here, while Update rounds to six.
            resulMap.PorcTasaInteres = AesEncryption.Encrypt(Math.Round(dataInteres.PorcentajeDiario, 5).ToString());
            resulMap.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);

            await _creditoRepository.Update(resulMap);

            return (true, "Creada con exito");

        }

        public async Task<CreditoDTOViewBy> GetByTrabajador(TokenInfo tokenInfo, Guid idCredito)
        {
            // The worker id comes from the token's IdTra, so the lookup only ever runs for the
            // calling worker together with idCredito.
            var Data = await _creditoRepository.GetByTrabajador(Guid.Parse(tokenInfo.IdTra), idCredito);
            return Data;
        }

        public IEnumerable<CreditoDTOViewCardTrabajador> GetByCreditoTrabajador(TokenInfo tokenInfo)
        {
            // Lists the credit cards of the worker named by the token's IdTra.
            return _creditoRepository.GetByCreditoTrabajador(Guid.Parse(tokenInfo.IdTra));
        }

        public IEnumerable<CreditoDTOView> GetAllCreditos(TokenInfo tokenInfo, Guid idEstadoCredito)
        {
            // Filters by the requested state and the token's company, newest first.
            var resulMap = _creditoRepository
                .GetAllProjected<CreditoDTOView>()
                .Where(x => x.IdEstadoCredito == idEstadoCredito && x.IdEmpresa == Guid.Parse(tokenInfo.IdEm))
                .OrderByDescending(x => x.FechaCreacion)
                .Where(x => x.IdEmpresa == Guid.Parse(tokenInfo.IdEm))
                .ToList();
            return resulMap;
        }

        public IEnumerable<CreditoSinCobroFijoDTOView> GetAllCreditosSinCobrosFijos(TokenInfo tokenInfo)
        {
            // Keeps credits of the token's company in the fixed state that have no detail
            // consumption of the fixed type, oldest first. A credit with no consumptions at all
            // passes.
            var resulMap = _creditoRepository
                .GetAllProjected<CreditoSinCobroFijoDTOView>()
                .Where(x =>
                    x.IdEstadoCredito == Guid.Parse("e626ea69-e915-5462-be9a-905326714782") && // Estado: Aprobado
                    x.IdEmpresa == Guid.Parse(tokenInfo.IdEm) && // Misma Empresa que en el token
                    (x.DetalleConsumos.Count == 0 || x.DetalleConsumos.All(dc => dc.IdTipoConsumo != Guid.Parse("e626ea69-e995-4462-be9a-905326114791"))) // No tiene consumos fijos
                )
                .OrderBy(x => x.FechaCreacion) // Ordenar por fecha de creación ascendente
                .Where(x => x.IdEmpresa == Guid.Parse(tokenInfo.IdEm)) // Filtro adicional, por seguridad
                .ToList();

            return resulMap;
        }

        public IEnumerable<CreditoSinCobroFijoDTOView> GetAllCreditosSinCobrosFijosAumento(TokenInfo tokenInfo)
        {
            // Same state and company filter, but selects credits flagged AumentoCupo whatever
            // their consumptions.
            var resulMap = _creditoRepository
                .GetAllProjected<CreditoSinCobroFijoDTOView>()
                .Where(x =>
                    x.IdEstadoCredito == Guid.Parse("e626ea69-e915-5462-be9a-905326714782") && // Estado: Aprobado
                    x.IdEmpresa == Guid.Parse(tokenInfo.IdEm) && // Misma Empresa que en el token
                    x.AumentoCupo == true
                )
                .OrderBy(x => x.FechaCreacion) // Ordenar por fecha de creación ascendente
                .ToList();

            return resulMap;
        }

        public async Task<CreditoDTOViewBy> GetBy(Guid id)
        {
            // Reads one credit by id as CreditoDTOViewBy through the repository projection.
            var Data = await _creditoRepository.GetByProjected<CreditoDTOViewBy>(id);

            return Data;
        }
    }
}
