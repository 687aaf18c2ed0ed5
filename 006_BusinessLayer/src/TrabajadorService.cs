/*
 * Manages worker records. On create and edit it computes the pension and health deductions and the
 * net salary from the base salary, the legal-deduction percentages and the contract type, and it
 * stamps user and company ids from the token. Add reports a duplicate document or a missing lookup
 * as a false flag with a message. Update throws instead, and when a worker is deactivated it also
 * deactivates the linked user. The queries project to view DTOs and scope by the token's company
 * or sub-company, and GetByConsultar requires the worker to have at least one credit.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;
using Domain.DTOs.Trabajador;
using Microsoft.EntityFrameworkCore;

namespace BusinessLayer
{
    public class TrabajadorService : GenericService<Trabajador>, ITrabajadorService
    {
        private readonly IUsuarioRepository _usuarioRepository;
        private readonly ITipoContratoRepository _tipoContratoRepository;
        private readonly ITrabajadorRepository _trabajadorRepository;
        private readonly IMapper _mapper;
        private readonly IDeduccionLegalRepository _deduccionLegalRepository;

        public TrabajadorService(IUsuarioRepository usuarioRepository, ITrabajadorRepository trabajadorRepository, ITipoContratoRepository tipoContratoRepository,IMapper mapper,IDeduccionLegalRepository deduccionLegalRepository) : base(trabajadorRepository)
        {
            _usuarioRepository = usuarioRepository;
            _tipoContratoRepository = tipoContratoRepository;
            _deduccionLegalRepository = deduccionLegalRepository;
            _trabajadorRepository = trabajadorRepository;
            _mapper = mapper;
        }
        public async Task<(bool,string)> Add(TrabajadorDTOCreate trabajadorDTOCreate,TokenInfo TokenInfo)
        {
            // A duplicate is the pair of document type and trimmed document number, so "123 " and
            // "123" count as the same document for one type.
            var filtros = new Dictionary<string, object>
            {
                { "IdTipoDoc", trabajadorDTOCreate.IdTipoDoc },
                { "NumDoc", trabajadorDTOCreate.NumDoc.Trim() }
            };
            // Trimming the DTO as well makes the stored number match the value just checked for
            // duplicates.
            trabajadorDTOCreate.NumDoc = trabajadorDTOCreate.NumDoc.Trim();
            var exiteTrabajador = await _trabajadorRepository.Exists<Trabajador>(filtros);
            if(exiteTrabajador)
            {
                // A duplicate returns false with a message rather than throwing, and nothing is
                // saved.
                return(false,$"ya existe un trabajador con el numero de documento {trabajadorDTOCreate.NumDoc} y con el mismo tipo de documento ");
            }
            Trabajador resulMap = _mapper.Map<Trabajador>(trabajadorDTOCreate);
            // Both lookups run before either null check. The deduction is tested first, so when
            // both are missing the message names the deduction.
            var deduccion = await _deduccionLegalRepository.GetById(trabajadorDTOCreate.IdDeduccionLegal);
            var contrato = await _tipoContratoRepository.GetById(trabajadorDTOCreate.IdTipoContrato);
            if (deduccion == null)
            {
                return (false,"No existe deduccion");
            }
            if (contrato == null)
            {
                return (false,"No existe Tipo de contrato");
            }
            // Deductions apply only when the contract type has DeduccioneLegal true. Dividing by
            // 100 treats the percentages as whole numbers: a base of 1,000,000 with pension 4 and
            // health 4 gives 40,000 each.
            if (contrato.DeduccioneLegal == true)
            {
                resulMap.Pension = resulMap.SalarioBase * (deduccion.PorcentajePension/100);
                resulMap.Salud = resulMap.SalarioBase* (deduccion.PorcentajeSalud/100);
            }
            else
            {
                resulMap.Pension = 0;
                resulMap.Salud = 0;
            }

            resulMap.IdUsuarioCreacion = Guid.Parse(TokenInfo.IdUs);
            resulMap.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);
            resulMap.IdEmpresa = Guid.Parse(TokenInfo.IdEm);

            // With that example and OtroIngreso 200,000, the net is 1,000,000 + 200,000 − 80,000 =
            // 1,120,000. When there are no deductions, the net is the base plus the other income.
            resulMap.SalarioDevengado = resulMap.SalarioBase + resulMap.OtroIngreso - (resulMap.Pension + resulMap.Salud);
            await _trabajadorRepository.Add(resulMap);
            return (true,"Creado Con Exito");
        }

        public async Task Update(Guid id, TrabajadorDTOEdit trabajadorDTOEdit,TokenInfo TokenInfo)
        {
            var trabajadorEncontrado =_trabajadorRepository.GetById(id);
            // Result blocks on the lookup. A missing id throws KeyNotFoundException, and a worker
            // of another company throws UnauthorizedAccessException, both before any change.
            if (trabajadorEncontrado.Result == null) throw new KeyNotFoundException();
            if (trabajadorEncontrado.Result.IdEmpresa != Guid.Parse(TokenInfo.IdEm)) throw new UnauthorizedAccessException();
            // Mapping onto the loaded entity keeps the stored values of fields the edit DTO does
            // not carry.
            Trabajador resulMap = _mapper.Map(trabajadorDTOEdit, trabajadorEncontrado.Result);

            
            resulMap.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);
            resulMap.IdEmpresa = Guid.Parse(TokenInfo.IdEm);
            var deduccion = await _deduccionLegalRepository.GetById(trabajadorDTOEdit.IdDeduccionLegal);
            var tipoContrato = await _tipoContratoRepository.GetById(trabajadorDTOEdit.IdTipoContrato);            
            // Unlike Add, a missing deduction or contract type throws here, and the mapped entity
            // is not saved.
            if (deduccion == null || tipoContrato == null) throw new KeyNotFoundException();
            if (tipoContrato.DeduccioneLegal == true)
            {
                resulMap.Pension = resulMap.SalarioBase * (deduccion.PorcentajePension/100);
                resulMap.Salud = resulMap.SalarioBase * (deduccion.PorcentajeSalud/100);
            }
            else
            {
                resulMap.Pension = 0;
                resulMap.Salud = 0;
            }
            // The same formula as in Add, recomputed from the edited base salary, other income and
            // deductions.
            resulMap.SalarioDevengado = resulMap.SalarioBase + resulMap.OtroIngreso - (resulMap.Pension + resulMap.Salud);
            await _trabajadorRepository.Update(resulMap);
            // Only deactivation reaches the user: reactivating a worker leaves its user as it is.
            // The worker is saved before the user is touched.
            if (trabajadorDTOEdit.Estado == false)
            {
                // Only the first user linked to this worker is changed. If no user is linked, the
                // step is skipped.
                Usuario userEncontrado = await _usuarioRepository.GetAll().FirstOrDefaultAsync(x => x.IdTrabajador == id);
                if (userEncontrado != null)
                {
                    userEncontrado.Estado = trabajadorDTOEdit.Estado;
                    await _usuarioRepository.Update(userEncontrado);
                }
            }
        }

        public async Task<TrabajadorDTOView> GetById(Guid id)
        {
            return await _trabajadorRepository.GetByProjected<TrabajadorDTOView>(id);
        }

        public async Task<TrabajadorDTOViewBy> GetByIdPerfil(Guid id)
        {
            // Same row as GetById, projected to the profile view shape instead.
            return await _trabajadorRepository.GetByProjected<TrabajadorDTOViewBy>(id);
        }

        public async Task<(bool, string,TrabajadorDTOViewCredito)> GetByConsultar(Guid idTdocumento, string numDocumento)
        {
            // This existence check matches the document number exactly as given, without trimming
            // it as Add does.
            var resultado = await _trabajadorRepository.GetAll().Where(x => x.IdTipoDoc == idTdocumento && x.NumDoc == numDocumento).FirstOrDefaultAsync();
            if(resultado == null)
            {
                return (false, "Trabajador no encontrado", null);
            }  
            var filtros = new Dictionary<string, object>
            {
                { "IdTipoDoc", idTdocumento },
                { "NumDoc", numDocumento }
            };
            // The credit view is loaded through the repository's filter dictionary, using the same
            // keys as the duplicate check in Add.
            var trabajador = await _trabajadorRepository.GetAllProjected<TrabajadorDTOViewCredito>(filtros);
            
            // The worker exists but has no entries in Creditos, so the call returns false with a
            // null DTO.
            if(trabajador.Creditos.Count() == 0) { 
                return (false, "El trabajador no cuenta con crédito aprobado.", null);
            }
            return (true, "Trabajador encontrado", trabajador);
        }

        public  IEnumerable<TrabajadorDTOView> GetAllSubEmpresa(TokenInfo tokenInfo,Guid IdSubempresa)
        {
            // Keeps only workers of the caller's company in the requested sub-company, ordered by
            // first name.
            return  _trabajadorRepository.GetAllProjected<TrabajadorDTOView>().Where(x => x.IdEmpresa == Guid.Parse(tokenInfo.IdEm) && x.IdSubEmpresa == IdSubempresa).OrderBy(x => x.PrimerNombre).ToList();
        }
        public IEnumerable<TrabajadorDTOView> GetAll(TokenInfo tokenInfo)
        {
            // Guid.Parse throws if the token's IdSub is not a GUID. Any value other than
            // Guid.Empty limits the list to that sub-company; otherwise the whole company is
            // listed.
            if(Guid.Parse(tokenInfo.IdSub) != Guid.Empty)
            {
                return _trabajadorRepository.GetAllProjected<TrabajadorDTOView>().Where(x => x.IdSubEmpresa == Guid.Parse(tokenInfo.IdSub)).OrderBy(x => x.PrimerNombre).ToList();
            }
            return _trabajadorRepository.GetAllProjected<TrabajadorDTOView>().Where(x => x.IdEmpresa == Guid.Parse(tokenInfo.IdEm)).OrderBy(x => x.PrimerNombre).ToList();
        }
        public IEnumerable<TrabajadorDTOView> GetAllEmpresaCliente(TokenInfo tokenInfo)
        {
            // Filters by the token's sub-company alone, with no company condition, ordered by
            // first name.
            return _trabajadorRepository.GetAllProjected<TrabajadorDTOView>().Where(x => x.IdSubEmpresa == Guid.Parse(tokenInfo.IdSub)).OrderBy(x => x.PrimerNombre).ToList();
        }
    }
}
