/*
 * Adds and edits account-type records through the generic service, turning create and edit DTOs
 * into TipoCuenta entities with AutoMapper. Update fetches the existing entity and maps the DTO
 * onto it, so only the fields the DTO maps are overwritten.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;
using Domain.DTOs.TipoCuenta;

namespace BusinessLayer
{
    public class TipoCuentaService :GenericService<TipoCuenta>, ITipoCuentaService
    {
        private readonly ITipoCuentaRepository _tipoCuentaRepository;
        private readonly IMapper _mapper;
        public TipoCuentaService(ITipoCuentaRepository tipoCuentaRepository, IMapper mapper) : base(tipoCuentaRepository)
        {
            _tipoCuentaRepository = tipoCuentaRepository;
            _mapper = mapper;
        }

        public async Task Add(TipoCuentaDTOCreate tipoCuentaDTOCreate)
        {
            TipoCuenta resulMap = _mapper.Map<TipoCuenta>(tipoCuentaDTOCreate);
            await _tipoCuentaRepository.Add(resulMap);
        }

        public async Task Update(Guid id, TipoCuentaDTOEdit tipoCuentaDTOEdit)
        {
            var tipoCuentaEncontrado = _tipoCuentaRepository.GetById(id);
            // Result waits for the fetch; if no row matches the id, KeyNotFoundException stops the
            // update before anything is written.
            if (tipoCuentaEncontrado.Result == null) throw new KeyNotFoundException();
            TipoCuenta resulMap = _mapper.Map(tipoCuentaDTOEdit, tipoCuentaEncontrado.Result);
            await _tipoCuentaRepository.Update(resulMap);
        }
    }
}
