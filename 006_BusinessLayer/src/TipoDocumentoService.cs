/*
 * Handles creation and editing of document-type records over the generic service, using AutoMapper
 * for the DTO-to-TipoDocumento conversion. Update maps the edit DTO onto the entity already stored
 * under the id, leaving the fields the DTO does not map unchanged.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;
using Domain.DTOs.TipoDocumento;

namespace BusinessLayer
{
    public class TipoDocumentoService :GenericService<TipoDocumento>, ITipoDocumentoService
    {
        private readonly ITipoDocumentoRepository _tipoDocumentoRepository;
        private readonly IMapper _mapper;
        public TipoDocumentoService(ITipoDocumentoRepository tipoDocumentoRepository, IMapper mapper) : base(tipoDocumentoRepository)
        {
            _tipoDocumentoRepository = tipoDocumentoRepository;
            _mapper = mapper;
        }

        public async Task Add(TipoDocumentoDTOCreate tipoDocumentoDTOCreate)
        {
            TipoDocumento resulMap = _mapper.Map<TipoDocumento>(tipoDocumentoDTOCreate);
            await _tipoDocumentoRepository.Add(resulMap);
        }

        public async Task Update(Guid id, TipoDocumentoDTOEdit tipoDocumentoDTOEdit)
        {
            var tipoDocumentoEncontrado = _tipoDocumentoRepository.GetById(id);
            // Result blocks on the lookup; a missing id throws KeyNotFoundException, so Update
            // never saves a newly built entity in place of a missing one.
            if (tipoDocumentoEncontrado.Result == null) throw new KeyNotFoundException();
            TipoDocumento resulMap = _mapper.Map(tipoDocumentoDTOEdit, tipoDocumentoEncontrado.Result);
            await _tipoDocumentoRepository.Update(resulMap);
        }
    }
}
