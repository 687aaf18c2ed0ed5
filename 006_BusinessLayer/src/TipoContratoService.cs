/*
 * Creates and edits contract-type records on top of the generic service, mapping the create and
 * edit DTOs to TipoContrato with AutoMapper. Update loads the stored entity first and maps the
 * edit onto it, so properties the DTO lacks keep their stored values.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;
using Domain.DTOs.TipoContrato;

namespace BusinessLayer
{
    public class TipoContratoService :GenericService<TipoContrato>, ITipoContratoService
    {
        private readonly ITipoContratoRepository _tipoContratoRepository;
        private readonly IMapper _mapper;
        public TipoContratoService(ITipoContratoRepository tipoContratoRepository, IMapper mapper) : base(tipoContratoRepository)
        {
            _tipoContratoRepository = tipoContratoRepository;
            _mapper = mapper;
        }

        public async Task Add(TipoContratoDTOCreate tipoContratoDTOCreate)
        {
            TipoContrato resulMap = _mapper.Map<TipoContrato>(tipoContratoDTOCreate);
            await _tipoContratoRepository.Add(resulMap);
        }

        public async Task Update(Guid id, TipoContratoDTOEdit tipoContratoDTOEdit)
        {
            var tipoContratoEncontrado = _tipoContratoRepository.GetById(id);
            // Reading Result blocks until the lookup completes; an unknown id raises
            // KeyNotFoundException before any mapping or save.
            if (tipoContratoEncontrado.Result == null) throw new KeyNotFoundException();
            TipoContrato resulMap = _mapper.Map(tipoContratoDTOEdit, tipoContratoEncontrado.Result);
            await _tipoContratoRepository.Update(resulMap);
        }
    }
}
