/*
 * Creates, updates and lists Solicitud requests for the company and worker named in the token. Add
 * checks the worker's existing credits and requests against a chain of rules, returning the first
 * failure as a message. For increase requests it computes headroom from salary and the company's
 * percentage. It then saves the request and sends a templated email. Patch and PatchDesembolso
 * confirm the target status exists before the repository changes it, and mail only on success. The
 * list queries filter by the token's company.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;
using Domain.DTOs.Email;
using Domain.DTOs.Reporte;
using Domain.DTOs.Solicitud;
using Domain.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BusinessLayer;

public class SolicitudService : GenericService<Solicitud>, ISolicitudService
{
    private readonly ITrabajadorRepository _trabajadorRepository;
    private readonly ISolicitudRepository _solicitudRepository;
    private readonly IMapper _mapper;
    private readonly ICapitalInversionRepository _capitalInversionRepository;
    private readonly IEstadoSolicitudRepository _estadoSolicitudRepository;
    private readonly IEmpresaMaestraRepository _empresaMaestraRepository;
    private readonly ICreditoRepository _creditoRepository;
    private readonly ICorreoPlantillaRepository _correoPlantillaRepository;
    public SolicitudService(ICorreoPlantillaRepository correoPlantillaRepository, ICapitalInversionRepository capitalInversionRepository, IEmpresaMaestraRepository empresaMaestraRepository,
        ITrabajadorRepository trabajadorRepository, ISolicitudRepository solicitudRepository, ICreditoRepository creditoRepository,
        IMapper mapper, IEstadoSolicitudRepository estadoSolicitudRepository) : base(solicitudRepository)
    {
            _correoPlantillaRepository = correoPlantillaRepository;
        _capitalInversionRepository = capitalInversionRepository;
        _trabajadorRepository = trabajadorRepository;
        _creditoRepository = creditoRepository;
        _estadoSolicitudRepository = estadoSolicitudRepository;
        _solicitudRepository = solicitudRepository;
        _mapper = mapper;
        _empresaMaestraRepository = empresaMaestraRepository;
    }
    /// <summary>
    /// Returns (false, message) at the first rule that fails. Any exception, including a
    /// FormatException from Guid.Parse on a malformed token field, is caught and returned as text
    /// instead of propagating.
    /// </summary>
    public async Task<(bool,string)> Add(SolicitudDTOCreate solicitudDTOCreate, TokenInfo TokenInfo)
    {
        try
        {
            // The worker's credits, minus three fixed statuses, drive every later credit rule; an
            // empty list means no counted credit.
            var industry = _creditoRepository.GetAll().Where(x => x.IdTrabajador == Guid.Parse(TokenInfo.IdTra) && x.IdEstadoCredito != Guid.Parse("e626ea69-e995-6462-be8a-901326714780") && x.IdEstadoCredito != Guid.Parse("e626ea69-e995-4162-be9a-905316714781") && x.IdEstadoCredito != Guid.Parse("e626ea69-e995-4462-be7a-905326714789")).ToList();
            if (industry.Any())
            {
                // Only the first credit's request is inspected; if both it and the new request
                // have this fixed type, creation is refused.
                Solicitud SolicitudResult = await _solicitudRepository.GetById(industry.First().IdSolicitud);
                if (solicitudDTOCreate.IdTipoSolicitud == Guid.Parse("e626ea69-e995-4462-be9a-905326718993")&& SolicitudResult.IdTipoSolicitud == Guid.Parse("e626ea69-e995-4462-be9a-905326718993"))
                {
                    return (false, "Ya cuentas con un crédito aprobado, puede solicitar un aumento de cupo sobre este");
                }
            }
            if (solicitudDTOCreate.IdTipoSolicitud == Guid.Parse("e626ea69-e995-4462-be9a-905326718993"))
            {
                //Validar si cuenta con una solicitud pendiente
                var industrysolicitud = _solicitudRepository.GetAll().Where(x => x.IdTrabajador == Guid.Parse(TokenInfo.IdTra) && x.IdEstadoSolicitud != Guid.Parse("e626ea69-e995-4462-be9a-905326714780")).ToList();
                // Any request of the worker in a status other than the one fixed id blocks another
                // of this type.
                if (industrysolicitud.Any())
                {
                    return (false, "Tienes una solicitud aprobada o pendiente, por favor verifica el estado de tus solicitudes ");

                }
            }
            // The increase type needs at least one counted credit, so it is refused before the
            // worker is even loaded.
            if (solicitudDTOCreate.IdTipoSolicitud == Guid.Parse("e626ea69-e995-4462-be9a-905326711980") && !industry.Any())
            {
                //Validar si cuenta con un credito
                return (false, $"No tienes créditos disponibles para aumento de cupo.");

            }
            // These two status checks apply to every request type, and the earlier one's message
            // wins.
            if (industry.Any(x => x.IdEstadoCredito == Guid.Parse("e626ea69-e995-1462-be9a-905326714782")))
            {
                return (false, "Ya cuentas con un crédito en revision");
            }
            if (industry.Any(x => x.IdEstadoCredito == Guid.Parse("e626ea69-e995-6462-be8a-905326714780")))
            {
                return (false, "Ya cuentas con un crédito En mora");
            }
            Trabajador data = await _trabajadorRepository.GetById(Guid.Parse(TokenInfo.IdTra));          
            if (solicitudDTOCreate.IdTipoSolicitud == Guid.Parse("e626ea69-e995-4462-be9a-905326711980"))
            {
                EmpresaMaestra empresa = await _empresaMaestraRepository.GetById(data.IdEmpresa);
                //calculo de cupo Sueldo Neto * Procentaje Maximo de Descuento 
                decimal Calculodisponible = (data.SalarioDevengado.Value * empresa.ProcMaxPrestamo) / 100;
                // Example: salary 2,000,000 at ProcMaxPrestamo 30 gives a ceiling of 600,000. With
                // CapacidadEndeudamiento 200,000, cupo is 400,000, so a request for 450,000 is
                // rejected.
                decimal cupo = Calculodisponible - data.CapacidadEndeudamiento;
                if (solicitudDTOCreate.Cupo > cupo)
                {
                    return (false, $"Tu cupo disponible para aumento es de ${cupo}, por favor actualiza tu solicitud.");
                }
                // CupoDisponible is stored encrypted and is decrypted here; TryParse leaves 0 when
                // the text is not a decimal. A rounded value already at or above the ceiling, e.g.
                // 600,000 against 600,000, blocks any increase.
                decimal.TryParse(AesEncryption.Decrypt(industry.Where(x => x.IdTrabajador == data.Id).FirstOrDefault().CupoDisponible), out decimal desencriptado);
                if (Math.Round(desencriptado, 2) >= Calculodisponible)
                {
                    return (false, "No tienes cupo disponible para aumento en estos momentos.");
                }
            }
            var body = new BodyPlantilla();
            // Audit, company, worker and sub-company fields come from the token and the loaded
            // worker, replacing whatever the mapping produced. Every new request starts in the
            // same fixed status.
            Solicitud resulMap = _mapper.Map<Solicitud>(solicitudDTOCreate);
            resulMap.IdUsuarioCreacion = Guid.Parse(TokenInfo.IdUs);
            resulMap.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);
            resulMap.IdEmpresa = Guid.Parse(TokenInfo.IdEm);
            resulMap.IdTrabajador = Guid.Parse(TokenInfo.IdTra);
            resulMap.NumSolicitud = GeneradorNumerosAleatorios.GenerarNumeroAleatorio();
            resulMap.IdEstadoSolicitud = Guid.Parse("e626ea69-e995-4462-be9a-905326714782");
            resulMap.IdSubEmpresa = data.IdSubEmpresa;
            resulMap.FechaCreacion = DateTimeOffset.UtcNow;
            // Saved before mailing, so if EnvioMail throws, the catch returns false although the
            // request is already stored. The mail receives the request type id, not the request
            // id, as ID.
            await _solicitudRepository.Add(resulMap);
            
            body.CupoAprobado = resulMap.Cupo.ToString();
            body.IdTipoCorreo = EnumTipoCorreoMapping.GetId(EnumTipoCorreo.Creada);
            body.IdTrabajador = resulMap.IdTrabajador;
            await _correoPlantillaRepository.EnvioMail(body, new { ID = resulMap.IdTipoSolicitud });
            return (true,"Creada con exito ");


        }
        catch (Exception e)
        {

            return (false, "Error al crear la solicitud" + e.Message.ToString());
        }
    }
    /// <summary>
    /// Throws UnauthorizedAccessException when the stored request belongs to another company.
    /// Otherwise it maps the edit DTO onto the loaded entity in place and stamps the modifier from
    /// the token.
    /// </summary>
    public async Task Update(Guid id,SolicitudDTOEdit solicitudDTOEdit, TokenInfo TokenInfo)
    {
        Solicitud rol = await _solicitudRepository.GetById(id);
        if (rol.IdEmpresa != Guid.Parse(TokenInfo.IdEm))
            throw new UnauthorizedAccessException();
        Solicitud resulMap = _mapper.Map<SolicitudDTOEdit, Solicitud>(solicitudDTOEdit, rol);
        resulMap.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);
        resulMap.IdEmpresa = Guid.Parse(TokenInfo.IdEm);
        await _solicitudRepository.Update(resulMap);
    }
    /// <summary>
    /// An unknown idEstado returns a message without touching the request. The Cambio email
    /// carrying the status name is sent only when the repository reports success, and its (bool,
    /// message) is returned unchanged.
    /// </summary>
    public async Task<(bool,string)> Patch(Guid id,Guid idEstado, TokenInfo TokenInfo)
    {
        EstadoSolicitud result = await _estadoSolicitudRepository.GetById(idEstado);
        if (result == null) return (false, $"ID De Estado Credito enviado {idEstado} no se encuentra");
        (bool respuesta , string mensaje)  = await _solicitudRepository.Patch(id, idEstado, TokenInfo);
        if (respuesta)
        {
            var body = new BodyPlantilla();
            body.IdTipoCorreo = EnumTipoCorreoMapping.GetId(EnumTipoCorreo.Cambio);
            body.Estado = result.Nombre;
            await _correoPlantillaRepository.EnvioMail(body, new { ID = id });
        }
        return (respuesta, mensaje);
    }

    /// <summary>
    /// Same flow as Patch, delegating to the repository's PatchDesembolso.
    /// </summary>
    public async Task<(bool, string)> PatchDesembolso(Guid id, Guid idEstado, TokenInfo TokenInfo)
    {
        EstadoSolicitud result = await _estadoSolicitudRepository.GetById(idEstado);
        if (result == null) return (false, $"ID De Estado Credito enviado {idEstado} no se encuentra");
        (bool respuesta, string mensaje) = await _solicitudRepository.PatchDesembolso(id, idEstado, TokenInfo);
        if (respuesta)
        {
            var body = new BodyPlantilla();
            body.IdTipoCorreo = EnumTipoCorreoMapping.GetId(EnumTipoCorreo.Cambio);
            body.Estado = result.Nombre;
            await _correoPlantillaRepository.EnvioMail(body, new { ID = id });
        }
        return (respuesta, mensaje);
    }
    /// <summary>
    /// Excludes exactly the fixed type that GetAllSolicitudesDesembolso requires, so for one status
    /// the two lists split a company's requests between them, newest first.
    /// </summary>
    public IEnumerable<SolicitudCADTOView> GetAllSolicitudesCreditoAumento(TokenInfo tokenInfo, Guid idEstadoSolicitud)
    {
        var query = _solicitudRepository.GetAllProjected<SolicitudCADTOView>()
            .Where(x => x.IdEstadoSolicitud == idEstadoSolicitud && x.IdTipoSolicitud != Guid.Parse("e626ea69-e995-4462-be9a-905326717993") && x.IdEmpresa == Guid.Parse(tokenInfo.IdEm)).OrderByDescending(x => x.FechaCreacion);
        // A token whose IdTipoU equals this fixed id sees only its own sub-company; other user
        // types get the whole company.
        if (tokenInfo.IdTipoU == "e626ea69-e995-4462-be9a-905326714780")
        {
            return query.Where(x => x.IdSubEmpresa == Guid.Parse(tokenInfo.IdSub)).ToList();
        }
        return query.Where(x => x.IdEmpresa == Guid.Parse(tokenInfo.IdEm)).ToList();
    }
    public IEnumerable<SolicitudDesembolsoDTOView> GetAllSolicitudesDesembolso(TokenInfo tokenInfo, Guid idEstadoSolicitud)
    {
        var query = _solicitudRepository.GetAllProjected<SolicitudDesembolsoDTOView>()
            .Where(x => x.IdEstadoSolicitud == idEstadoSolicitud && x.IdTipoSolicitud == Guid.Parse("e626ea69-e995-4462-be9a-905326717993") && x.IdEmpresa == Guid.Parse(tokenInfo.IdEm)).OrderByDescending(x => x.FechaCreacion);
        if (tokenInfo.IdTipoU == "e626ea69-e995-4462-be9a-905326714780")
        {
            return query.Where(x => x.IdSubEmpresa == Guid.Parse(tokenInfo.IdSub)).ToList();
        }
        return query.Where(x => x.IdEmpresa == Guid.Parse(tokenInfo.IdEm)).ToList();
    }
    /// <summary>
    /// Unlike the list methods, this takes no TokenInfo and applies no company filter.
    /// </summary>
    public async Task<SolicitudDTOViewBy> GetBy(Guid id)
    {
        return await _solicitudRepository.GetByProjected<SolicitudDTOViewBy>(id);
    }
    /// <summary>
    /// Only the token worker's requests, across every status and type, newest first.
    /// </summary>
    public IEnumerable<SolicitudDTOView> GetAllTrabajador(TokenInfo tokenInfo)
    {
        return _solicitudRepository.GetAllProjected<SolicitudDTOView>().Where(x => x.IdTrabajador == Guid.Parse(tokenInfo.IdTra))
            .OrderByDescending(x => x.FechaCreacion).ToList();
    }
    /// <summary>
    /// Both bounds are UTC and inclusive: fechaInicio at 00:00:00 and fechaFinal at 23:59:00. A
    /// one-day range therefore covers midnight to 23:59:00 of that day. Results are oldest first,
    /// and a null IdTipoSolictud keeps every type.
    /// </summary>
    public IEnumerable<SolicitudDTOViewReporte> GetAllSolicitudesReporte(Guid? IdTipoSolictud, TokenInfo tokenInfo, DateOnly fechaInicio, DateOnly fechaFinal)
    {
        DateTimeOffset fechaInicioOffset = new DateTimeOffset(fechaInicio.ToDateTime(new TimeOnly(00, 00, 00)), TimeSpan.Zero);
        DateTimeOffset fechaFinalOffset = new DateTimeOffset(fechaFinal.ToDateTime(new TimeOnly(23, 59, 00)), TimeSpan.Zero);
        var query = _solicitudRepository.GetAllProjected<SolicitudDTOViewReporte>().Where(x => x.IdEmpresa == Guid.Parse(tokenInfo.IdEm) && x.FechaCreacion >= fechaInicioOffset && x.FechaCreacion <= fechaFinalOffset).OrderBy(x => x.FechaCreacion);
        if (IdTipoSolictud.HasValue)
        {
            return query.Where(x => x.IdTipoSolicitud == IdTipoSolictud).ToList();

        }
        return query.ToList();       
    }

}
